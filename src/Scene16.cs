/*
 * Drives a truck scene. On start the truck drives in with four spinning wheels while two lights
 * blink, and tyrestop halts the wheels and brings the next button into view when the truck
 * arrives. nextbtn scrolls the background with the wheels spinning again. Its onComplete,
 * tyrestop2, moves the button on, stops all motion and after 2 s hands scene 18 to LoadingScene.
 * Both stop methods are reached as iTween onComplete callbacks sent to this object.
 */
using UnityEngine;
using System.Collections;

public class Scene16 : MonoBehaviour {
   

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 1.5f;

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);

        GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
        // Uses a 2 s time, so tyrestop fires when the truck reaches local x -1.5.
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", -1.5f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
        // The wheel spins loop with no end and run until iTween.Stop in tyrestop or tyrestop2.
        iTween.RotateBy(GameObject.Find("t1"), iTween.Hash("z",180, "time", 2,  "looptype","loop","easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t2"), iTween.Hash("z", 180, "time", 2,  "looptype","loop","easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t3"), iTween.Hash("z", 180, "time", 2,  "looptype","loop","easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t4"), iTween.Hash("z", 180, "time", 2,  "looptype","loop","easetype", "linear"));

        

        StartCoroutine(lighting());
    }

    /// <summary>
    /// Blinks lightobject1 and lightobject2 in a 1.6 s cycle, 0.8 s off and 0.8 s on. Each pass
    /// starts a fresh coroutine just before it ends, so one copy runs at a time until the object is
    /// destroyed.
    /// </summary>
    IEnumerator lighting()
    {
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("lightobject1").GetComponent<Light>().enabled = false;
        GameObject.Find("lightobject2").GetComponent<Light>().enabled = false;
    
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("lightobject1").GetComponent<Light>().enabled = true;
        GameObject.Find("lightobject2").GetComponent<Light>().enabled = true;
        StartCoroutine(lighting());
    
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void nextbtn()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hit").GetComponent<ParticleSystem>().Play();

        GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
        // Speed rather than time sets the pace, so the duration depends on how far bg is from x
        // -4.66. Reaching it runs tyrestop2.
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -4.66f, "islocal", true, "speed", 3, "easetype", "linear", "onComplete", "tyrestop2", "onCompleteTarget", this.gameObject));
        // Restarts the wheel spins that tyrestop stopped.
        iTween.RotateBy(GameObject.Find("t1"), iTween.Hash("z", 180,  "time", 2, "looptype","loop","easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t2"), iTween.Hash("z", 180, "time", 2,  "looptype","loop", "easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t3"), iTween.Hash("z", 180, "time", 2,  "looptype","loop","easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t4"), iTween.Hash("z", 180, "time", 2,  "looptype","loop","easetype", "linear"));
     
    }
    
   
    public void tyrestop()
    {
        // Slides the next button to local (3.91, -2.05) at speed 3.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.91f,"y",-2.05f, "islocal", true, "speed", 3, "easetype", "linear"));
        GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Stop();
        iTween.Stop(GameObject.Find("bg"));
        iTween.Stop(GameObject.Find("t1"));
        iTween.Stop(GameObject.Find("t2"));
        iTween.Stop(GameObject.Find("t3"));
        iTween.Stop(GameObject.Find("t4"));
    }

    IEnumerator tyrestop2()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("sparkle (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();

        // Moves the button to local x 5.84, a larger x than the 3.91 set by tyrestop.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 5.84f, "y", -2.05f, "islocal", true, "speed", 3, "easetype", "linear"));
        
        
        GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Stop();
        iTween.Stop(GameObject.Find("bg"));
        iTween.Stop(GameObject.Find("t1"));
        iTween.Stop(GameObject.Find("t2"));
        iTween.Stop(GameObject.Find("t3"));
        iTween.Stop(GameObject.Find("t4"));
        // The spiral and sparkle started above play for these 2 s before the level load.
        yield return new WaitForSeconds(2.0f);
        Debug.Log("i m in nxtscene");
        
        LoadingScene.SceneNumber = 18;
        Application.LoadLevel("LoadingScene");
    }
    
}
