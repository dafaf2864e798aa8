/*
 * Drives a scene that reloads itself once per item, using a static count to pick which entry of
 * listoftree is shown. Start runs the conveyor, and when its tween finishes tyrestop enables the
 * on button. Pressing on lowers the scanner; when it touches a tree, a timed sequence animates the
 * bathandle or batplate and enables the off button, which raises the scanner and brings in next.
 * Next increments count and, two seconds later, either reloads this scene or, once count reaches
 * 3, resets it and sends scene 5 to the loading scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene4 : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across the Scene4 reloads done in wait_nxtscene; it runs 0, 1,
	/// 2 and then resets.
	/// </summary>
	private static int count;
	public List<GameObject> listoftree=new List<GameObject>();
	
	// Use this for initialization
	void Awake ()
	{
		// Requires listoftree to hold an entry at index count, so at least three entries cover
		// counts 0 to 2.
		listoftree[count].SetActive(true);
		
	}
	
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect =1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerCenter);
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		// When the 2 second move ends, iTween calls tyrestop on this object, which unlocks the on
		// button.
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",8.19f,"islocal",true,"time",2,"easetype","linear","onComplete","tyrestop","onCompleteTarget",this.gameObject));
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// Enables the scanner's collider as it descends to y 1.36, so the trigger can fire on contact
	/// with the tree.
	/// </summary>
	IEnumerator onbtn(){
		GameObject.Find("s4hand1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Scanner").GetComponent<Animator>().enabled=true;
		GameObject.Find("Scanner").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("Scanner"),iTween.Hash("y",1.36f,"islocal",true,"time",2,"easetype","linear"));
		yield return new WaitForSeconds(1);
	}
	
	/// <summary>
	/// Undoes onbtn: stops the sound and effects, raises the scanner to y 3.48 and halts the item
	/// animator, then after 1 second slides in the pulsing next button.
	/// </summary>
	IEnumerator offbtn(){
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("s4hand2").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("offbtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Scanner").GetComponent<Animator>().enabled=false;
		
		GameObject.Find("Scanner").GetComponent<Animator>().enabled=false;
		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("Scanner"),iTween.Hash("y",3.48f,"islocal",true,"time",2,"easetype","linear"));
		iTween.RotateBy(GameObject.Find("Scanner"),iTween.Hash("z",0f,"islocal",true,"time",1,"easetype","linear"));
		// Count 1 uses bathandle, while counts 0 and 2 use batplate; onbtn, OnTriggerEnter and
		// nxtscene all branch the same way.
		if (count==1) {
			GameObject.Find("bathandle").GetComponent<Animator>().enabled=false;
		}
		else{
			GameObject.Find("batplate").GetComponent<Animator>().enabled=false;
		}
		
		yield return new WaitForSeconds(1);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.11f,"islocal",true,"time",2,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"speed",0.8f,"looptype","pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
		
	}
	
	
	
	/// <summary>
	/// Only reacts when this script is on the Scanner and the other object is tagged tree.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
		if(this.gameObject.transform.name=="Scanner" && other.gameObject.tag=="tree"){
			yield return new WaitForSeconds(1.2f);
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
			other.gameObject.GetComponent<Animator>().enabled=true;
			// Disabling the collider keeps the sequence from starting again while the scanner
			// stays over the tree.
			GameObject.Find("Scanner").GetComponent<BoxCollider>().enabled=false;
			yield return new WaitForSeconds(2);
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("Spiral_02.1.3 Portal (1)").GetComponent<ParticleSystem>().Play();
		if (count==1) {
			GameObject.Find("bathandle").GetComponent<Animator>().enabled=true;
		}
		else{
			GameObject.Find("batplate").GetComponent<Animator>().enabled=true;
		}
			
			yield return new WaitForSeconds(2);
			// The off button becomes usable 5.2 seconds after contact (1.2 + 2 + 2).
			GameObject.Find("s4hand2").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("offbtn").GetComponent<tk2dButton>().enabled=true;
			
		}
		yield return new WaitForSeconds(1);
		
	}

	public void nxtscene(){
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.5f,1.5f,1f),"islocal",true));
		GameObject.Find("sparkle (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();

		// Starts the animators on bolt1 to bolt17; tyrestop turns the same range off.
		for (int i=1; i<18; i++) {
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled=true;
		}

		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",11.07f,"islocal",true,"time",2,"easetype","linear","onComplete","tyrestop","onCompleteTarget",this.gameObject));


		if (count==1) {
			GameObject.Find("bathandle").GetComponent<Animator>().enabled=false;
			iTween.MoveTo(GameObject.Find("bathandle"),iTween.Hash("x",7.97f,"islocal",true,"time",2,"easetype","linear"));
		}
		else{
			GameObject.Find("batplate").GetComponent<Animator>().enabled=false;
			iTween.MoveTo(GameObject.Find("batplate"),iTween.Hash("x",8.88f,"islocal",true,"time",2,"easetype","linear"));
		}
		// With count going from 2 to 3, wait_nxtscene leaves the loop instead of reloading.
		count++;
		// The 2 second delay matches the length of the line and item tweens started above.
		Invoke("wait_nxtscene",2);


	}

	public void wait_nxtscene(){
		if (count>=3) {
			Debug.Log("i m in nxtscene");
			// Resetting to 0 before leaving means a later visit to Scene4 starts again from
			// listoftree[0].
			count=0;
			LoadingScene.SceneNumber=5;
			Application.LoadLevel("LoadingScene");
			
		}
		else
			
			Application.LoadLevel("Scene4");
	}
	
	/// <summary>
	/// Called as the iTween onComplete of every line move, both from Start and from nxtscene.
	/// </summary>
	public void tyrestop(){
		
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("s4hand1").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();

		for (int i=1; i<18; i++) {
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled=false;
		}
		
		
		
	}
}
