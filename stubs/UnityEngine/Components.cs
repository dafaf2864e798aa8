// Plain stand-in for Unity's built-in components (not Unity): they hold the state the scripts set
// and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder;

        public override string ToString()
        {
            return base.ToString() + ", sortingOrder " + sortingOrder;
        }
    }

    /// <summary>
    /// What a sound and a particle system share here: they play or stand stopped.
    /// </summary>
    public class Playable : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public override string ToString()
        {
            return base.ToString() + (isPlaying ? ", playing" : ", stopped");
        }
    }

    public class AudioSource : Playable
    {
    }

    public class ParticleSystem : Playable
    {
    }

    public class Animator : Behaviour
    {
        private string state = "";
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void Rebind()
        {
            state = "";
            bools.Clear();
        }

        public override string ToString()
        {
            return base.ToString() + (state == "" ? "" : ", state " + state);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override string ToString()
        {
            return base.ToString() + ", center " + center + ", size " + size;
        }
    }

    public class Light : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A single fixed Camera attached to no GameObject, unlike Unity, where Camera.main finds
        /// the enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// A fixed value here; Unity computes aspect from the viewport's width over its height
        /// unless a script sets it.
        /// </summary>
        public float aspect = 1.5f;

        /// <summary>
        /// The screen is the world here: a point maps to itself.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;

        public override string ToString()
        {
            return "Image, fillAmount " + fillAmount.ToString("0.00");
        }
    }

    public class Text : Component
    {
        public string text = "";

        public override string ToString()
        {
            return "Text \"" + text + "\"";
        }
    }
}
