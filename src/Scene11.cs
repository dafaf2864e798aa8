/*
 * Runs an assembly scene in several steps. The player drags glue onto wood, starts the machine,
 * uses the handle and hammer, then fits rods, and each step shows the next hint sprite or
 * collider. Start moves "line", and iTween calls tyrestop when it stops, which enables the glue
 * collider. One component handles triggers on several objects and branches on its own object's
 * name, so every instance shares the static flag, flag2 and index. nxtscene replays the line move,
 * resets the statics and loads LoadingScene with SceneNumber 13.
 */
using UnityEngine;
using System.Collections;

public class Scene11 : MonoBehaviour 
{
	/// <summary>
	/// Static, so it survives scene loads. It goes false once the s11hand2 hint has been shown and
	/// is reset only in nxtscene.
	/// </summary>
	static bool flag = true;
	/// <summary>
	/// Static and false after the first tyrestop, so the s11hand1 hint shows only on the first stop
	/// until nxtscene resets it.
	/// </summary>
	static bool flag2 = true;
	/// <summary>
	/// Static count of "rod"-tagged objects that have entered boxObject, shared by every instance.
	/// </summary>
	static int index = 0;

	void Start()
	{
		// Forces a 3:2 view ratio whatever the screen shape.
		Camera.main.aspect = 1.5f;
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		// tyrestop runs on this object when the 2-second move to local x 5.27 ends.
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",5.27f,"islocal",true,"time",2,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
	}

	void Update () 
	{
	}

	IEnumerator nxtscene()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"islocal",true));

		// Enables the animators on bolt1 to bolt17 for the move; tyrestop disables the same 17.
		for(int i=1;i<18;i++)
		{
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled = true;
		}

		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",13.28f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));

		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();

		// This 2-second wait is shorter than the 3-second line move, so the scene changes before
		// that move ends.
		yield return new WaitForSeconds(2f);

		Debug.Log ("i m in nxtscene");
		// Statics outlive Application.LoadLevel, so they are reset here for the next visit.
		flag = true;
		flag2 = true;
		index = 0;
		LoadingScene.SceneNumber=13;
		Application.LoadLevel("LoadingScene");

	}

	IEnumerator onbtn()
	{
		Debug.Log ("i m in onbtn");
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("s11hand2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("machinehandle").GetComponent<Animator>().enabled = true;
		GameObject.Find("hiton").GetComponent<ParticleSystem>().Play();
		GameObject.Find("partglow").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2f);
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine, so the waits below delay only this
	/// handler. Each branch tests this object's name, so only branches matching the host object can
	/// fire.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(transform.gameObject.transform.name == "boxObject" && other.gameObject.transform.tag == "rod")
		{
			GameObject.Find("s11hand4").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("s11hand5").GetComponent<SpriteRenderer>().enabled = false;

			// Checked before the increment, so the first three rods play the drag sound and the
			// fourth (index 3) plays the hammer sound.
			if(index==3)
			{
				GameObject.Find("hammer (1)").GetComponent<AudioSource>().Play();
			}
			else
			{
				GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
			}
			GameObject.Find("Spiral_02.1.3 Portal (1)").GetComponent<ParticleSystem>().Play();

			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.GetComponent<Animator>().enabled = true;

			// Trace: rods one to four raise index to 1, 2, 3 and 4. The second rod enables
			// boltObject, the third moves hammer2 and the fourth reveals next.
			index++;

			if(index==2)
			{
				GameObject.Find("boltObject").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("s11hand4").GetComponent<SpriteRenderer>().enabled = true;
			}

			if(index==3)
			{
				iTween.MoveTo(GameObject.Find("hammer2"),iTween.Hash("x",4.14f,"y",-2.86f,"islocal",true,"time",1,"easetype","linear"));
				GameObject.Find("s11hand5").GetComponent<SpriteRenderer>().enabled = true;
			}
			if(index==4)
			{
				// Lets the hammer sound run 3 seconds before stopping it and bringing in the
				// pulsing next button.
				yield return new WaitForSeconds(3f);
				GameObject.Find("hammer (1)").GetComponent<AudioSource>().Stop();
				iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeInExpo));
				iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.6f,1.6f,1f),"speed",0.8f,"looptype","pingpong","easetype",iTween.EaseType.easeInOutQuart,"islocal",true));
			}
			yield return new WaitForSeconds(2f);

			// The rod is reparented 2 seconds after entering, or 5 seconds after for the fourth
			// rod.
			other.gameObject.transform.parent = GameObject.Find("dublicateObject").transform;
		}
		if(transform.gameObject.transform.name == "wood")
		{
			if(other.gameObject.transform.name == "machinehandle")
			{
				Debug.Log ("i m in machine handle trigger");
				GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
				// handle2 and the hammer collider appear after 0.1 s, and the s11hand3 hint
				// appears 1.1 s after contact.
				yield return new WaitForSeconds(0.1f);
				GameObject.Find("handle2").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("hammer").GetComponent<BoxCollider>().enabled = true;
				yield return new WaitForSeconds(1f);
				GameObject.Find("s11hand3").GetComponent<SpriteRenderer>().enabled = true;
			}
			if(other.gameObject.transform.name == "hammer")
			{
				Destroy(other.gameObject.GetComponent<Drag>());
				GameObject.Find("s11hand3").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
				other.gameObject.GetComponent<Animator>().enabled = true;
				GameObject.Find("hammer (1)").GetComponent<AudioSource>().Play();

				yield return new WaitForSeconds(2.3f);
				GameObject.Find("iron1").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("iron2").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("s11hand4").GetComponent<SpriteRenderer>().enabled = true;

				GameObject.Find("hammer (1)").GetComponent<AudioSource>().Stop();
			}
		}
		// Glue on wood plays the pour, then after 2 seconds enables onbtn so the machine can be
		// started.
		if(transform.gameObject.transform.name == "wood" && other.gameObject.transform.name == "glue")
		{
			Destroy(other.gameObject.GetComponent<Drag>());
			GameObject.Find("gluespark").GetComponent<ParticleSystem>().Play();
			GameObject.Find("s11hand1").GetComponent<SpriteRenderer>().enabled = false;
			other.gameObject.GetComponent<Animator>().enabled = true;
			GameObject.Find("pour 2 (1)").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(2f);
			GameObject.Find("gluespark").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("pour 2 (1)").GetComponent<AudioSource>().Stop();

			if(flag == true)
			{
				flag = false;
				GameObject.Find("s11hand2").GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		if(transform.gameObject.transform.name == "glue" && other.gameObject.transform.tag == "dot")
		{
			// Each dot reacts once, because its collider is turned off as its sprite is shown.
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		}
		yield return new WaitForSeconds(1f);
	}
	/// <summary>
	/// iTween end-of-move callback. It makes glue hittable, silences the belt and freezes all 17
	/// bolts.
	/// </summary>
	public void tyrestop()
	{
		GameObject.Find("glue").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();
		if(flag2 == true)
		{
			flag2 = false;
			GameObject.Find("s11hand1").GetComponent<SpriteRenderer>().enabled = true;
		}
		for(int i=1;i<18;i++)
		{
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled = false;
		}
	}
}
