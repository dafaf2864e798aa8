/*
 * Runs a woodworking scene in which objects named s10machine and pencutter act on a wood piece
 * through trigger contacts, each step timed with coroutine waits and Animator toggles. Start
 * slides line to x 12.48 with the conveyor sound playing. When that move ends, iTween calls
 * tyrestop, which enables pencutter's collider, shows the first hand hint once and stops the
 * bolts. The trigger handler branches on this object's name. Pencutter's wood contact ends by
 * moving s10machine in and enabling its collider, and the machine's wood contact ends by bringing
 * in the next button. nxtscene restarts the bolts and line, then after 2 s stores 12 in
 * LoadingScene.SceneNumber and loads LoadingScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene10 : MonoBehaviour
{
	/// <summary>
	/// Lets tyrestop show the s10hand1 hint only on its first call, since nxtscene's line move also
	/// ends in tyrestop.
	/// </summary>
	bool flag2 = true;
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 3 / 2f;

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.topLeft);

		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 12.48f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", gameObject));

	
		GameObject.Find ("conveyor belt (1)").GetComponent<AudioSource>().Play ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	IEnumerator OnTriggerEnter (Collider other)
	{
		// Machine step: removes the machine's Drag, disables the wood collider and resizes
		// pencutter's collider, then enables the piece Animators one by one. The waits add up to
		// 2.39 + 0.9 + 2.29 + 1.9 + 1 = 8.48 s before next appears.
		if (gameObject.transform.name == "s10machine" && other.gameObject.transform.name == "wood") {
			Destroy (GameObject.Find ("s10machine").GetComponent<Drag> ());
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			
			GameObject.Find ("s10hand2").GetComponent<SpriteRenderer>().enabled=false;
			
			GameObject.Find ("crushing (1)").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource> ().Play ();
			
			GameObject.Find ("greenlight").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("machinepart").GetComponent<ParticleSystem>().Play ();
			
			// Assigning Vector2 values to the BoxCollider's center and size sets their z to 0.
			GameObject.Find ("pencutter").GetComponent<BoxCollider>().center=new Vector2(-1.434986f, -0.1001273f);
			GameObject.Find ("pencutter").GetComponent<BoxCollider>().size=new Vector2(0.2280789f, 0.3094509f);
			
			GameObject.Find ("s10machine").GetComponent<Animator>().enabled=true;
			
			
			yield return new WaitForSeconds (2.39f);
			
			GameObject.Find ("handlepiece").GetComponent<Animator>().enabled=true;
			
			yield return new WaitForSeconds (0.9f);
			
			GameObject.Find ("leftpiece").GetComponent<Animator>().enabled=true;
			
			yield return new WaitForSeconds (2.29f);
			
			GameObject.Find ("bottomsheet").GetComponent<Animator>().enabled=true;
			
			yield return new WaitForSeconds (1.9f);
			
			GameObject.Find ("rightpiece").GetComponent<Animator>().enabled=true;
			
			yield return new WaitForSeconds (1f);
			
			
			GameObject.Find ("crushing (1)").GetComponent<AudioSource> ().Stop ();

			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.7f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
			iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("scale", new Vector3 (1.6f, 1.6f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
			
		}
		// Dots the machine touches are hidden and lose their colliders; pencutter's dot branch
		// only shows them again and leaves the colliders off.
		if (gameObject.transform.name == "s10machine" && other.gameObject.tag == "dot") {
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<SpriteRenderer>().enabled=false;
			
		}
		
		
		// Pencutter step: the four pieces are parented to woodpiece2 before pencutter's Animator
		// starts. After 11 s the effects stop and the machine slides to x 4.69, and its collider
		// and hint are turned on 0.5 s later.
		if (gameObject.transform.name == "pencutter" && other.gameObject.transform.name == "wood") {
			
			Destroy (GameObject.Find ("pencutter").GetComponent<Drag> ());
			
			GameObject.Find ("drill (for checking water) (1)").GetComponent<AudioSource> ().Play ();
			
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			
			GameObject.Find ("s10hand1").GetComponent<SpriteRenderer>().enabled=false;
			
			GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource>().Play ();
			GameObject.Find ("greenlight").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("penpart").GetComponent<ParticleSystem>().Play ();
			
			
			
			
			GameObject.Find ("bottomsheet").transform.parent = GameObject.Find ("woodpiece2").transform;
			
			GameObject.Find ("rightpiece").transform.parent = GameObject.Find ("woodpiece2").transform;
			
			GameObject.Find ("leftpiece").transform.parent = GameObject.Find ("woodpiece2").transform;
			
			GameObject.Find ("handlepiece").transform.parent = GameObject.Find ("woodpiece2").transform;
			
			
			
			
			
			
			
			GameObject.Find ("pencutter").GetComponent<Animator>().enabled=true;
			
			yield return new WaitForSeconds (11);
			GameObject.Find ("greenlight").GetComponent<ParticleSystem>().Stop ();
			GameObject.Find ("penpart").GetComponent<ParticleSystem>().Stop ();
			
			GameObject.Find ("drill (for checking water) (1)").GetComponent<AudioSource> ().Stop ();
			
			
			iTween.MoveTo(GameObject.Find("s10machine"), iTween.Hash("x", 4.69f, "islocal", true, "time", 0.5f, "easetype", "linear"));
			
			// Re-enabling the wood collider lets the machine branch detect the same wood
			// afterwards.
			other.gameObject.GetComponent<BoxCollider> ().enabled = true;
			
			
			
			
			yield return new WaitForSeconds (0.5f);
			
			
			
			GameObject.Find ("s10hand2").GetComponent<SpriteRenderer>().enabled=true;
			
			GameObject.Find ("s10machine").GetComponent<BoxCollider>().enabled=true;
			
			
		}
		if (gameObject.transform.name == "pencutter" && other.gameObject.tag == "dot") {
			
			
			other.gameObject.GetComponent<SpriteRenderer>().enabled=true;
			
			
		}              	
		
		yield return new WaitForSeconds (1);
	}
	
	
	
	IEnumerator nxtscene()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"islocal",true));
		
		
		// a runs from 1 to 17, so bolt1 through bolt17 must all exist.
		for (int a=1; a<18; a++)
		{
			GameObject.Find ("bolt"+a).GetComponent <Animator>().enabled=true;
		}		
		GameObject.Find ("conveyor belt (1)").GetComponent<AudioSource>().Play ();
		
		// This move also ends in tyrestop, which stops the bolts again; flag2 is already false by
		// then, so the hint stays hidden.
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x",22f,"islocal",true,"time",3,"easetype","linear",
		                                                   "onComplete","tyrestop","onCompleteTarget",gameObject));
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play();
		GameObject.Find ("bigblast").GetComponent <ParticleSystem>().Play();
		GameObject.Find ("sparkle (1)").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (2f);
		Debug.Log ("i m in nxtscene");
		
		LoadingScene.SceneNumber=12;
		Application.LoadLevel("LoadingScene");
		
	}
	
	
	/// <summary>
	/// Called when either line move finishes: stops the conveyor sound and disables the Animators
	/// of bolt1 to bolt17.
	/// </summary>
	public void tyrestop ()
	{
		
		GameObject.Find ("pencutter").GetComponent<BoxCollider>().enabled=true;
		
		
		GameObject.Find ("conveyor belt (1)").GetComponent<AudioSource> ().Stop ();
		if (flag2 == true) {
			GameObject.Find ("s10hand1").GetComponent<SpriteRenderer>().enabled=true;
			flag2=false;
		}
		
		for (int a=1; a<18; a++)
		{
			GameObject.Find ("bolt"+a).GetComponent <Animator>().enabled=false;
		}
	}
}
