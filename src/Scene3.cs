/*
 * Runs one interactive step: pressing the on button starts the machine effects and arms cap1's
 * trigger, and each tree that enters that trigger plays a timed effect sequence and adds one to a
 * counter. Once the counter reaches 3, Update slides in the next button, and pressing it plays a
 * short effect before handing scene 4 to the loading scene. The counter, the background position
 * and cap1's collider are the shared state that links these steps.
 */
using UnityEngine;
using System.Collections;

public class Scene3 : MonoBehaviour
{
	/// <summary>
	/// Counts finished tree sequences on this instance; 3 triggers the next button, and Update then
	/// raises it to 4 so that reveal runs only once.
	/// </summary>
	private int value;
	

	// Use this for initialization
	void Start ()
	{
		value = 0;
		// Forces a 1.5 width-to-height aspect on the main camera whatever the screen shape.
		Camera.main.aspect =1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerTopCenter);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame; incrementing inside the branch stops the tweens being restarted on
		// later frames.
		if (value==3) {
			value++;
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.6f,1.6f,1f),"speed",0.8f,"looptype","pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
		} 


	}
	/// <summary>
	/// Disables the next button first so a second press cannot restart the effects or the load
	/// during the 2 second wait.
	/// </summary>
	IEnumerator nxtscene(){
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.5f,1.5f,1f),"islocal",true));
		GameObject.Find("sparkle (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2);
		
	
		// LoadingScene reads this number to decide which scene follows, so it must be set before
		// the level loads.
		LoadingScene.SceneNumber=4;
		Application.LoadLevel("LoadingScene");
	}
		
	public void wait_nxt(){
		
	}



	/// <summary>
	/// Disables its own button so the startup effects play once, then reveals the second hand
	/// sprite and starts the tool and cap animators.
	/// </summary>
	public void onbtn(){
	
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("crusher for salt (1)").GetComponent<AudioSource>().Play();


		GameObject.Find("s3hand1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("s3hand2").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled=false;
		// Runs i from 1 to 4, so the objects tool1 to tool4 must all exist.
		for (int i=1; i<5; i++) {
			GameObject.Find("tool"+i).GetComponent<Animator>().enabled=true;
		}
		GameObject.Find("cap1").GetComponent<Animator>().enabled=true;
		GameObject.Find("cap2").GetComponent<Animator>().enabled=true;
		// Arms the trigger in OnTriggerEnter; until this runs, no tree can be processed.
		GameObject.Find("cap1").GetComponent<BoxCollider>().enabled=true;
		
		iTween.ScaleTo(GameObject.Find("tree1"),iTween.Hash("scale",new Vector3(1,1,1),"speed",0.3f,"looptype","pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
		iTween.ScaleTo(GameObject.Find("tree1 (1)"),iTween.Hash("scale",new Vector3(1,1,1),"speed",0.3f,"looptype","pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
		iTween.ScaleTo(GameObject.Find("tree1 (2)"),iTween.Hash("scale",new Vector3(1,1,1),"speed",0.3f,"looptype","pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));

	}


	/// <summary>
	/// Only acts when this script sits on the object named cap1 and the other object is tagged
	/// tree; any other contact just waits one second.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
		if(this.gameObject.transform.name=="cap1" && other.gameObject.tag=="tree"){
			Debug.Log("i m in trigger");
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
			GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(other.gameObject,iTween.Hash("scale",new Vector3(0.9f,0.8f,1f),"islocal",true));
			GameObject.Find("s3hand2").GetComponent<SpriteRenderer>().enabled=false;
			// Turning the collider off blocks a second tree from starting an overlapping sequence
			// while this one runs.
			GameObject.Find("cap1").GetComponent<BoxCollider>().enabled=false;
			// Removing Drag stops the tree from being moved again once it has been caught.
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.GetComponent<Animator>().enabled=true;
			
			iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-9.09f,"islocal",true,"time",5,"easetype","linear"));
			
		
			yield return new WaitForSeconds(2);
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("Spiral_02.1.3 Portal (1)").GetComponent<ParticleSystem>().Play();


			yield return new WaitForSeconds(2.5f);

				GameObject.Find("effectsPartical 1").GetComponent<ParticleSystem>().Play();
				GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		

			// The counter changes 2 + 2.5 + 5 = 9.5 seconds after the trigger fires.
			yield return new WaitForSeconds(5);
			
			value=value+1;
			Debug.Log("value= "+value);
			// For counts 1 and 2 the background returns to x 8.97 and the collider is re-armed for
			// the next tree; on count 3 both stay put and Update takes over.
			if (value!=3) {
				iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",8.97f,"islocal",true,"time",5,"easetype","linear"));
				GameObject.Find("cap1").GetComponent<BoxCollider>().enabled=true;

			}
			
		}
		yield return new WaitForSeconds(1);
		
	}



}
