/*
 * Runs an interactive machine scene by switching named scene objects' components on and off and
 * tweening them with iTween. The power button routine starts the machine and slides the scanner
 * up, and it enables the lever button. The machine's trigger reacts to the "wood" object by
 * growing "innerwood". The lever toggles the bolts and the conveyor "line". When the line's tween
 * completes, tyrestop brings in the "next" button, whose presses are counted across reloads of
 * this scene.
 */
using UnityEngine;
using System.Collections;
using tk2dRuntime.TileMap;

public class Scene5 : MonoBehaviour
{
		/// <summary>
		/// Lever state: true means the next lever press starts the conveyor, false means it stops
		/// it.
		/// </summary>
		private bool flag = true;
		/// <summary>
		/// Static, so the value survives Application.LoadLevel reloading this scene and counts
		/// "next" presses across reloads.
		/// </summary>
		private static  int count = 0;
		// Use this for initialization
		void Start()
		{
				// Forces a 3:2 width-to-height ratio on the main camera.
				Camera.main.aspect = 1.5f;
				flag = true;
		}
	
		// Update is called once per frame
		void Update()
		{
			
	
		}
		IEnumerator onbtn()
		{
				GameObject.Find ("machinery running (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("onbtn").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
				GameObject.Find ("s4hand1").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("machine").GetComponent<Animator> ().enabled = true;
				GameObject.Find ("machine").GetComponent<BoxCollider> ().enabled = true;
				iTween.MoveTo (GameObject.Find ("Scanner"), iTween.Hash ("y", 1.26f, "islocal", true, "time", 1, "easetype", "linear"));
				GameObject.Find ("buttonObject").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("s4hand2").GetComponent<SpriteRenderer> ().enabled = true;
				yield return new WaitForSeconds (1.0f);
		}
		/// <summary>
		/// Only the object named "machine" reacts. For any other object entering its trigger, it
		/// still waits 3 seconds and then stops the green light and the sparkle sound.
		/// </summary>
		IEnumerator OnTriggerEnter(Collider other)
		{
				if (this.gameObject.transform.name == "machine") {
						if (other.gameObject.transform.name == "wood") {
								Debug.Log ("i m in trigger");
							
								GameObject.Find ("sparkle 2 (1)").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
								GameObject.Find ("greenlight").GetComponent<ParticleSystem> ().Play ();
								// Turns off the wood's collider so it cannot enter the trigger
								// again.
								other.gameObject.GetComponent<BoxCollider> ().enabled = false;
							// Queues ScaleTo calls on innerwood's x for l = 0, 0.03, 0.06 and so
							// on, up to about 1.2, each with a 0.3 s delay and a 2.3 s duration.
							for(float l=0.0f;l<=1.2;l+=0.03f)
							{
									iTween.ScaleTo (GameObject.Find ("innerwood"), iTween.Hash ("x", l, "islocal", true, "easetype", "linear", "delay",0.3f, "time", 2.3f));
									
							}
						}
								
								yield return new WaitForSeconds (3.0f);
								
								GameObject.Find ("greenlight").GetComponent<ParticleSystem> ().Stop ();
							GameObject.Find ("sparkle 2 (1)").GetComponent<AudioSource> ().Stop ();
							
				}
						yield return new WaitForSeconds (1.0f);
		}
		IEnumerator btnobject()
		{
				// The lever button is disabled here and re-enabled in tyrestop once the line
				// finishes moving.
				GameObject.Find ("buttonObject").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("s4hand2").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
				GameObject.Find ("Hit_032").GetComponent<ParticleSystem> ().Play ();
				if (flag) {
						flag = false;
						GameObject.Find ("lever down").GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("lever up").GetComponent<SpriteRenderer> ().enabled = false;
						// Loops over bolt1 through bolt17; the upper bound 18 is excluded.
						for (int i = 1; i < 18; i++)
								GameObject.Find ("bolt" + i).GetComponent<Animator> ().enabled = true;
						
						GameObject.Find ("conveyor belt (1)").GetComponent<AudioSource> ().Play ();
						// Moves the line to local x 20.2 over 8 seconds, then iTween calls
						// tyrestop on this object.
						iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x",20.2f,"islocal",true, "time", 8, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", gameObject));
				} else {
						flag = true;
						GameObject.Find ("lever down").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("lever up").GetComponent<SpriteRenderer> ().enabled = true;
						
						
						// Halts the line mid-move, so its onComplete and tyrestop do not run.
						iTween.Stop (GameObject.Find ("line"));
						
						for (int i = 1; i < 18; i++)
								GameObject.Find ("bolt" + i).GetComponent<Animator> ().enabled = false;
						
				}
				
				yield return new WaitForSeconds (1.0f);
		}
	
		public void nxtscene(){
				count++;
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
			iTween.ScaleTo (GameObject.Find ("next"),iTween.Hash ("scale",new Vector3(1.4f,1.4f,1.0f), "islocal", true));
				GameObject.Find ("sparkle (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("bigblast").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
				// The delay lets the effects play before wait_nxtscene loads a scene.
				Invoke("wait_nxtscene",2f);
				
		}
		public  void wait_nxtscene(){
				// First press: count is 1, so Scene5 reloads. Second press: count is 2, so it
				// resets to 0 and goes to LoadingScene with SceneNumber 6.
				if (count >= 2) {
						Debug.Log ("i m in nxtscene");
						count = 0;
						LoadingScene.SceneNumber = 6;
						Application.LoadLevel ("LoadingScene");
				} else {
						Application.LoadLevel ("Scene5");
				}
				
		}
		public void tyrestop()
		{
				GameObject.Find ("buttonObject").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("conveyor belt (1)").GetComponent<AudioSource> ().Stop ();
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.7f, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeInExpo));
				// Pulses the next button between its current scale and 1.6 indefinitely by
				// ping-pong looping.
				iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("scale", new Vector3 (1.6f, 1.6f, 1.0f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
				
		}
}
