/*
 * Runs the scene's chain of steps from trigger hits and tween callbacks, and shares the stage
 * counters between them. A cutter hit on "treemid" plays the cut, and a hit on a "cut" object
 * reveals drops and opens a tube. Dropping that tube on the bottle collider fills the matching
 * liquid and raises count. After the third fill, bottles can be dropped on the trail, and each one
 * lights a bolt, raises count2 and moves the background or brings in "next2". The trucktyre and
 * tyrestop callbacks re-arm the next step, and nxtscene2 resets both counters before loading scene
 * 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Scene6 : MonoBehaviour {


	/// <summary>
	/// Stage number for the cut-and-fill cycle, starting at 1. It picks the names "drops", "tube",
	/// "gumparticle" and "liqued" plus the number, and is raised after each fill. It is static, so
	/// a scene reload does not reset it.
	/// </summary>
	static int count;
	/// <summary>
	/// Bolt stage number, starting at 1. Each bottle dropped on the trail uses it for the "bolt"
	/// name and then raises it, and the raised value picks the switch case.
	/// </summary>
	static int count2;

	/// <summary>
	/// A static constructor runs only once per app session, so these values are not restored on a
	/// scene reload; nxtscene2 writes 1 back instead.
	/// </summary>
	static Scene6 () {
		count = 1;
		count2 = 1;
	}

	void Start () 
	{

		Camera.main.aspect = 1.5f;
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.Bottom);
	}


	void Update () 
	{
	
	}

	/// <summary>
	/// The button is disabled first, so a second tap cannot start another copy of this coroutine
	/// during the two-second wait. The two-second wait matches the truck move time, so the scene
	/// loads as the truck arrives.
	/// </summary>
	IEnumerator nxtscene2()
	{
		GameObject.Find("next2").GetComponent<tk2dButton>().enabled=false;


		iTween.ScaleTo(GameObject.Find("next2"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1),"islocal",true));

		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
		GameObject.Find("partsound1").GetComponent<AudioSource>().Play();
		GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();

		iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("x",-12.55f,"islocal",true,"time",2,"easetype","linear"));
		iTween.RotateBy(GameObject.Find("t1"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
		iTween.RotateBy(GameObject.Find("t2"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
		iTween.RotateBy(GameObject.Find("t3"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
		iTween.RotateBy(GameObject.Find("t4"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));

		yield return new WaitForSeconds(2);

		Debug.Log("i m in nxtscene2");
		// The counters are reset before leaving, because they are static and would otherwise carry
		// the finished values into the next visit to this scene.
		count=1;
		count2=1;
		// SceneNumber is set before LoadLevel, so the static value is already in place when the
		// loading scene starts.
		LoadingScene.SceneNumber = 7;
		Application.LoadLevel ("LoadingScene");
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine. The name of this object and the tag
	/// of the other object pick the branch, so the same script on "trail", "cutter" and
	/// "bottlecollider" handles different hits.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
	
		if(transform.name == "trail" && other.gameObject.transform.tag == "bottle")
		{
			
			GameObject.Find("s6hand3").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();

			// The trail stops taking bottles until trucktyre turns this collider back on after the
			// background move ends.
			GameObject.Find("trail").GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.SetActive(false);

			// The first bottle shows "bolt1" and count2 becomes 2, which picks case 2 and moves bg
			// to x 0.54.
			GameObject.Find("bolt"+count2).GetComponent<SpriteRenderer>().enabled=true;
			count2++;
				
			yield return new WaitForSeconds(1);
			switch(count2)
			{	

			case 2:
				GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
				iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",0.54f,"islocal",true,"time",2,"easetype","linear","onComplete","trucktyre","onCompleteTarget",gameObject));
				iTween.RotateBy(GameObject.Find("t3"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				iTween.RotateBy(GameObject.Find("t4"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));

				break;

			case 3:
				GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
				iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",9.56f,"islocal",true,"time",2,"easetype","linear","onComplete","trucktyre","onCompleteTarget",gameObject));
				iTween.RotateBy(GameObject.Find("t3"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				iTween.RotateBy(GameObject.Find("t4"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				break;
			// Case 4 passes no onComplete, so trucktyre never runs and the trail stays closed
			// after the third bottle while "next2" slides in.
			case 4:

				iTween.MoveTo(GameObject.Find("next2"),iTween.Hash("x",3.7f,"islocal",true,"time",2,"easetype",iTween.EaseType.easeInExpo));
				iTween.ScaleTo(GameObject.Find("next2"),iTween.Hash("scale", new Vector3(1.6f,1.6f,1),"speed",0.8f,"looptype", "pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
				break;
			
			}

		
		}
		if(transform.name == "cutter" && other.gameObject.transform.tag == "treemid")
		{
			// The Drag component is removed so the cutter cannot be moved while it cuts; tyrestop
			// adds a new one for the next stage.
			Destroy(GameObject.Find("cutter").GetComponent<Drag>());
			GameObject.Find("s6hand1").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("crushing (1)").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(GameObject.Find("cutter"),iTween.Hash("scale",new Vector3(1.202344f,1.609375f,1),"islocal",true));

			GameObject.Find("Hit_03 (1)").GetComponent<ParticleSystem>().Play();
			GameObject.Find("effectsPartical 1 (1)").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();

			GameObject.Find("cutter").GetComponent<Animator>().Rebind();
			GameObject.Find("cutter").GetComponent<Animator>().enabled=true;

			// The cutter Animator runs for two seconds only, then stops, and the cutter moves back
			// to its rest point at (-3.27, -2.1).
			yield return new WaitForSeconds(2);
			GameObject.Find("cutter").GetComponent<Animator>().enabled=false;

			iTween.MoveTo(GameObject.Find("cutter"),iTween.Hash("x",-3.27f,"y",-2.1f,"islocal",true,"time",1,"easetype",iTween.EaseType.linear));
			GameObject.Find("crushing (1)").GetComponent<AudioSource>().Stop();
		}
		if(transform.name == "cutter" && other.gameObject.transform.tag == "cut")
		{	
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			iTween.ScaleTo(other.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"speed",2f,"easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
			// The string join runs from left to right, so with count 1 and i 3 the name is
			// "drops13". Seven sprites, drops11 to drops17, appear half a second apart.
			for(int i=1;i<8;i++)
			{
				yield return new WaitForSeconds(0.5f);
				GameObject.Find("drops"+count+i).GetComponent<SpriteRenderer>().enabled=true;
			}

			yield return new WaitForSeconds(1);
			// The tube collider opens only after all drops show, which is what lets the
			// bottlecollider branch fire for this stage.
			GameObject.Find("tube"+count).GetComponent<BoxCollider>().enabled=true;
			GameObject.Find("s6hand2").GetComponent<SpriteRenderer>().enabled=true;
		}
		if(transform.name == "bottlecollider" && other.gameObject.transform.tag == "tube")
		{
			GameObject.Find("s6hand2").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("Hit_03 (1)").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			Debug.Log("i m in bottlecollider");
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<Animator>().enabled=true;
			yield return new WaitForSeconds(1);
			other.gameObject.GetComponent<Animator>().enabled=false;

			GameObject.Find("water drops dripping (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("gumparticle"+count).GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(3);
			iTween.ScaleTo(GameObject.Find("liqued"+count),iTween.Hash("scale",new Vector3(1,1,1),"speed",0.3f,"easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
			yield return new WaitForSeconds(3.5f);
			GameObject.Find("gumparticle"+count).GetComponent<ParticleSystem>().Stop();
			GameObject.Find("water drops dripping (1)").GetComponent<AudioSource>().Stop();
			// count rises only after the pour finishes, so stage 1 ends with count 2.
			count++;
		
			Debug.Log("count= "+count);


			// A count of 2 or 3 brings the "next" button forward and enables it, which leads to
			// nxtscene. A count of 4 ends the cutting and starts the truck and bottle stage.
			if(count!=4)
        	{
				GameObject.Find("next").GetComponent<SpriteRenderer>().sortingOrder=20;
				iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",2,"easetype",iTween.EaseType.easeInExpo));
				iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale", new Vector3(2,2,1),"speed",0.8f,"looptype", "pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
				GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
			}
			else if(count == 4)
			{
				// The cutter is turned off and the three bottle colliders open, so only trail hits
				// with bottles can advance the scene from here.
				GameObject.Find("cutter").SetActive(false);
				GameObject.Find("bottle1").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("bottle2").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("bottle3").GetComponent<BoxCollider>().enabled=true;

				GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
				// trucktyre runs when the three-second truck move ends, which opens the trail for
				// the first bottle.
				iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("x",-7.73f,"islocal",true,"time",3,"easetype","linear","onComplete","trucktyre","onCompleteTarget",gameObject));
				iTween.RotateBy(GameObject.Find("t1"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				iTween.RotateBy(GameObject.Find("t2"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				iTween.RotateBy(GameObject.Find("t3"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
				iTween.RotateBy(GameObject.Find("t4"),iTween.Hash("z",-90,"time",40,"easetype","linear","looptype","loop"));
			}
		}



		// Every call ends with this one-second wait, including calls that matched no branch.
		yield return new WaitForSeconds(1);
	}


	/// <summary>
	/// This tween callback ends a truck or background move: it opens the trail collider, shows the
	/// hint hand and stops the looping tyre rotations on t1 to t4.
	/// </summary>
	public void trucktyre()
	{
		GameObject.Find("trail").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("s6hand3").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("t1"));
		iTween.Stop(GameObject.Find("t2"));
		iTween.Stop(GameObject.Find("t3"));
		iTween.Stop(GameObject.Find("t4"));

	}
	/// <summary>
	/// This coroutine disables and grows the "next" button, then moves bg for the current stage. A
	/// count of 2 sends bg to x 0.54 and a count of 3 sends it to -8.42, each ending in tyrestop.
	/// Any count other than 3 also reaches the log line.
	/// </summary>
	IEnumerator nxtscene()
	{
		
		Debug.Log("i m in nxt scene"+count);

		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.8f,1.8f,1),"islocal",true));
		GameObject.Find("Hit_03 (2)").GetComponent<ParticleSystem>().Play();
		if(count==2)
		{
		
			Debug.Log("i m in bg");
			iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",0.54f,"islocal",true,"time",2,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
			yield return new WaitForSeconds(1);
		}
		if(count ==3)
		{
		
			Debug.Log("i m in bg");
			iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-8.42f,"islocal",true,"time",2,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
			yield return new WaitForSeconds(1);
		}
		else{
			Debug.Log("nxt scene");
		}


	}
	/// <summary>
	/// This callback sorts "next" behind the scene again and shows the cutter hint. It adds back
	/// the Drag that the "treemid" hit destroyed and starts a ping-pong pulse on the cutter, so the
	/// next cut can begin.
	/// </summary>
	public void tyrestop()
	{
		GameObject.Find("next").GetComponent<SpriteRenderer>().sortingOrder=-1;
        GameObject.Find("s6hand1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutter").AddComponent<Drag>();
       
        iTween.ScaleTo(GameObject.Find("cutter"), iTween.Hash("scale", new Vector3(1.4f, 1.8f, 1), "speed", 2f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));


    }
}
