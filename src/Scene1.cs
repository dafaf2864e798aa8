/*
 * Runs a tree-cutting scene by tweening the cutter, background, truck and wheel objects with
 * iTween and reacting to trigger contacts. The trigger handler branches on this object's own name,
 * "cutter" or "trail". Each object running this keeps its own count, flag and flag2, but the
 * static index is shared by all of them. Update polls count and the flags every frame and starts
 * each tween stage once. The iTween onComplete callbacks bdstop, bdstop2 and tyrestop finish those
 * moves. nxtscene ends the scene through wait_nxtscene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene1 : MonoBehaviour
{
		/// <summary>
		/// Start activates element 0, so the list needs at least one entry on every object this
		/// runs on.
		/// </summary>
		public List<GameObject> listoftree = new List<GameObject> ();

		/// <summary>
		/// Receives the cutterup and cutterdown states and the anime1 bool, while the cutter
		/// object's own Animator is enabled and disabled around those calls.
		/// </summary>
		public Animator cutteranime;
		/// <summary>
		/// Per-instance step counter: the cutter branch raises it after each treedown cut, the
		/// trail branch after each loaded log, and bdstop2 resets it to 0. It also builds tree
		/// names, so count 1 targets tree11, tree21 and tree31.
		/// </summary>
		private int count;
		/// <summary>
		/// Latch that lets each count stage in Update fire once: false arms stages 1 and 3, true
		/// arms stage 2.
		/// </summary>
		private bool flag;
		/// <summary>
		/// Static, so it is shared by all instances and keeps its value across reloads of this
		/// scene until wait_nxtscene sets it back to 0. It gates the truck sound and stage 3.
		/// </summary>
		private static int index ;
		/// <summary>
		/// Set false by the trail branch at its third log; Update then brings in the next button
		/// and sets it back to true.
		/// </summary>
		private bool flag2 = true;
		/// <summary>
		/// Number of treedown cuts; it is never reset, so once it reaches 3 the finger hints stay
		/// hidden.
		/// </summary>
		private int count2;
		private int count3;
		private bool flag3 = false;
		/// <summary>
		/// Vertical offset added to each log placed on the trail, growing by 0.1 per log.
		/// </summary>
		private float val ;

	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 3 / 2f;

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.topLeft);

		count = 0;

		listoftree [count].SetActive (true);

		// Pulses the cutter's local scale back and forth towards (1.4, 1.8) in a loop.
		iTween.ScaleTo (GameObject.Find ("cutter"), iTween.Hash ("scale", new Vector3 (1.4f, 1.8f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));

			
	
	}

		
		// Update is called once per frame
		void Update ()
		{
				
				// Stage 1 runs once when count first reaches 1. It enables the trail collider and
				// slides bg to local x 0.39 over 2 s, and bdstop then stops the truck sound and
				// the t4 spin.
				if (count == 1 && flag == false) {
						flag = true;
						Debug.Log ("count2 == " + count2);
						// index is 0 until a stage 2 has run, so the truck sound plays here only
						// after that.
						if (index >= 1) {
								GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Play ();
						}
						GameObject.Find ("cutter").GetComponent<SpriteRenderer> ().sortingOrder = 8;

						GameObject.Find ("trail").GetComponent<BoxCollider> ().enabled = true;
					
						iTween.RotateBy (GameObject.Find ("t4"), iTween.Hash ("z", -90,
						                                                   "time", 40, "easetype", "linear", "looptype", "loop"));

						iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", 0.39f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "bdstop", "onCompleteTarget", gameObject));
			
				}

				// Stage 2 needs flag true from stage 1. It slides bg to -8.7 and raises the shared
				// index, for example from 0 to 1, which unlocks stage 3.
				if (count == 2 && flag == true) {
						flag = false;
						Debug.Log ("count2 == " + count2);
						if (index >= 1) {
								GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Play ();
						}
						GameObject.Find ("trail").GetComponent<BoxCollider> ().enabled = true;
						GameObject.Find ("cutter").GetComponent<SpriteRenderer> ().sortingOrder = 8;

						iTween.RotateBy (GameObject.Find ("t4"), iTween.Hash ("z", -90,
						                                                   "time", 40, "easetype", "linear", "looptype", "loop"));
						iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x",-8.7f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "bdstop", "onCompleteTarget", gameObject));
						index++;
						Debug.Log ("index= " + index);	


				}
				// Runs once per drop of flag2: slides the next button to x 3.7, starts its pulse,
				// then rearms the flag.
				if (flag2 == false) {
						flag2 = true;
						iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.7f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInExpo));
						iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("scale", new Vector3 (1.4f, 1.4f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
			
				}
				// Stage 3 needs index exactly 1. Raising it to 2 below keeps this from repeating,
				// and bdstop2 runs when bg reaches x 9.56.
				if (count == 3 && flag == false && index == 1) {
						if (flag2 == false) {
								Debug.Log ("i m in update");
						} else {


								index++;
								flag = true;
								Debug.Log ("bg move");
								GameObject.Find ("cutter").GetComponent<SpriteRenderer> ().sortingOrder = 8;
								iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", 9.56f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "bdstop2", "onCompleteTarget", gameObject));

						}
				}                                       
                                        

		}


		/// <summary>
		/// Called by iTween when stage 3's bg move ends. It takes the cutter out of play and drives
		/// the truck to x 9.32 with all four wheels spinning, and tyrestop runs when the truck
		/// arrives. It then resets count and flag so stage 1 can fire again.
		/// </summary>
		public void bdstop2 ()
		{


				GameObject.Find ("cutter").GetComponent<BoxCollider> ().enabled = false;
				// Stop before Play restarts the truck sound from its beginning if it was still
				// playing.
				GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Stop ();
				flag3 = true;

				GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("cutter"), iTween.Hash ("x", -7f, "islocal", true, "time", 2, "easetype", "linear"));
				//truck transition
				iTween.ScaleTo (GameObject.Find ("cutter"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "islocal", true));
				iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 9.32f, "islocal", true, "time", 3, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", gameObject));
        
				iTween.RotateBy (GameObject.Find ("t1"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				iTween.RotateBy (GameObject.Find ("t2"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				
				iTween.RotateBy (GameObject.Find ("t3"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				
				iTween.RotateBy (GameObject.Find ("t4"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				
				count = 0;
				flag = false;
				
				
		}

		/// <summary>
		/// Called when a truck move ends, from bdstop2 or nxtscene. It shows the s1hand3 hint,
		/// pulses tree20 to tree22 and enables their colliders and the trail's. It then halts the
		/// wheels with iTween.Stop, which ends every tween on each wheel.
		/// </summary>
		public void tyrestop ()
		{
				GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("s1hand3").GetComponent<SpriteRenderer> ().enabled = true;

				iTween.ScaleTo (GameObject.Find ("tree20"), iTween.Hash ("scale", new Vector3 (1.2f, 1.1f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
				iTween.ScaleTo (GameObject.Find ("tree21"), iTween.Hash ("scale", new Vector3 (1.2f, 1.1f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
				iTween.ScaleTo (GameObject.Find ("tree22"), iTween.Hash ("scale", new Vector3 (1.2f, 1.1f, 1f), "speed", .8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
				GameObject.Find ("tree20").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("tree21").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("tree22").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("trail").GetComponent<BoxCollider> ().enabled = true;

				iTween.Stop (GameObject.Find ("t1"));
				iTween.Stop (GameObject.Find ("t2"));
				iTween.Stop (GameObject.Find ("t3"));
				iTween.Stop (GameObject.Find ("t4"));
		}

		/// <summary>
		/// onComplete target of the stage 1 and stage 2 bg moves; it stops only t4, the wheel those
		/// stages spin.
		/// </summary>
		public void bdstop ()
		{

				GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Stop ();

				iTween.Stop (GameObject.Find ("t4"));

		}

		/// <summary>
		/// Disables the next button's tk2dButton, drives the truck to x 13 in 1 s and schedules
		/// wait_nxtscene after 2 s, so tyrestop runs before the scene changes.
		/// </summary>
		public void nxtscene ()
		{
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
				iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("scale", new Vector3 (1.5f, 1.5f, 1f), "islocal", true));
				GameObject.Find ("partsound1").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("bigblast").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("truck moving (1)").GetComponent<AudioSource> ().Play ();

				// truck transtion
				iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 13f, "islocal", true, "time", 1, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", gameObject));
				
				// tyre rotate
				iTween.RotateBy (GameObject.Find ("t1"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				iTween.RotateBy (GameObject.Find ("t2"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				
				iTween.RotateBy (GameObject.Find ("t3"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));
				
				iTween.RotateBy (GameObject.Find ("t4"), iTween.Hash ("z", -90,
				                                                                    "time", 40, "easetype", "linear", "looptype", "loop"));


				Invoke ("wait_nxtscene", 2); 
		}

		public void wait_nxtscene ()
		{
				// Clearing the static index means the next visit to this scene starts with the
				// truck sound off and stage 3 locked until a stage 2 runs.
				index = 0;
				LoadingScene.SceneNumber = 2;
				Application.LoadLevel ("LoadingScene");
		
		}



		/// <summary>
		/// Returning IEnumerator makes Unity run this as a coroutine, so its waits do not block the
		/// frame and a second contact can start another run while one is still waiting.
		/// </summary>
		IEnumerator OnTriggerEnter (Collider other)
		{

				// Trail branch: takes one treemid log at a time, because the trail collider is
				// switched off here and only switched back on by the count stages or tyrestop.
				if (other.gameObject.tag == "treemid" && gameObject.transform.name == "trail") {
						Debug.Log ("i m in truck collider");
			
						GameObject.Find ("draging (1)").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Spiral_02.1.3 Portal").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("trail").GetComponent<BoxCollider> ().enabled = false;
						iTween.ScaleTo (other.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "islocal", true));		
			
						GameObject.Find ("s1hand3").GetComponent<SpriteRenderer> ().enabled = false;

						other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 9;


						// The log loses its Drag component and becomes a child of trail, so later
						// trail moves carry it along.
						Destroy (other.gameObject.GetComponent<Drag> ());
				
						other.gameObject.transform.parent = GameObject.Find ("trail").transform;

						// Stacks logs at local x -1.05: with val at 0, 0.1 and 0.2 they land at y
						// -0.34, -0.24 and -0.14.
						iTween.MoveTo (other.gameObject, iTween.Hash ("x", -1.05f, "y", -0.34f + val, "islocal", true, "time", 2, "easetype", "linear"));

												
						val = val + 0.1f;
						// count rises only after the 2 s move, so Update's stage for the new count
						// starts once the log has settled.
						yield return new WaitForSeconds (2);
			
			
						count++;
						Debug.Log ("count= " + count);
		
						// The third log drops flag2, so Update brings in the next button.
						if (count == 3) {
								flag2 = false;
						}
				}




				// Cutter branch: Drag.flag stays true from contact until the cutter is usable
				// again, and the cutter's Drag component is removed and re-added around the
				// animation.
				if (gameObject.transform.name == "cutter") {           
	             
						// A treeup cut leaves count unchanged, so at count 0 it animates tree30
						// and then enables tree10's collider.
						if (other.gameObject.tag == "treeup") {
								Drag.flag = true;
								GameObject.Find ("s1hand1").GetComponent<SpriteRenderer> ().enabled = false;
								GameObject.Find ("crushing (1)").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("effectsPartical 1").GetComponent<ParticleSystem> ().Play ();
				
								Destroy (GameObject.Find ("cutter").GetComponent<Drag> ());
								
								// cutter transition 
								GameObject.Find ("cutter").GetComponent<SpriteRenderer> ().sortingOrder = 5;
			
								GameObject.Find ("cutter").GetComponent<BoxCollider> ().enabled = false;
								other.gameObject.GetComponent<BoxCollider> ().enabled = false;
				
								GameObject.Find ("cutter").GetComponent<Animator> ().enabled = true;
								cutteranime.Play ("cutterup");
								yield return new WaitForSeconds (1);
				
								GameObject.Find ("tree3" + count).GetComponent<Animator> ().enabled = true;
				
								// swipe finger
								if (count2 == 3) {
										GameObject.Find ("s1hand2").GetComponent<SpriteRenderer> ().enabled = false;
										GameObject.Find ("s1hand1").GetComponent<SpriteRenderer> ().enabled = false;
								} else {
										GameObject.Find ("s1hand2").GetComponent<SpriteRenderer> ().enabled = true;
								}
								
								yield return new WaitForSeconds (1.3f);
				
								GameObject.Find ("cutter").GetComponent<Animator> ().enabled = false;
								GameObject.Find ("cutter").AddComponent<Drag> ();
								GameObject.Find ("cutter").GetComponent<BoxCollider> ().enabled = true;
				
								GameObject.Find ("tree1" + count).GetComponent<BoxCollider> ().enabled = true;
								yield return new WaitForSeconds (0.5f);
								Drag.flag = false;
				
				
				
			
						}     
						// A treedown cut animates tree2 plus count (tree20 at count 0), then
						// raises count and count2, so Update starts stage 1 once count becomes 1.
						if (other.gameObject.tag == "treedown") {          
								Drag.flag = true;
								
								GameObject.Find ("crushing (1)").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("sparkle sound - click (1)").GetComponent<AudioSource> ().Play ();

								GameObject.Find ("s1hand2").GetComponent<SpriteRenderer> ().enabled = false;
				
								GameObject.Find ("Hit_03 (1)").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("effectsPartical 1 (1)").GetComponent<ParticleSystem> ().Play ();
				
				
								//cutter transition
								Destroy (GameObject.Find ("cutter").GetComponent<Drag> ());
								
								GameObject.Find ("cutter").GetComponent<SpriteRenderer> ().sortingOrder = 5;
				
								
								other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			

								GameObject.Find ("cutter").GetComponent<Animator> ().enabled = true;
								// anime1 stays true while cutterdown plays and is cleared after
								// the tree's animation has had time to run.
								cutteranime.SetBool ("anime1", true);
								cutteranime.Play ("cutterdown");
								yield return new WaitForSeconds (1);
				
								GameObject.Find ("tree2" + count).GetComponent<Animator> ().enabled = true;
								GameObject.Find ("tree2" + count).GetComponent<SpriteRenderer> ().sortingOrder = 7;
								yield return new WaitForSeconds (0.8f);
				
								cutteranime.SetBool ("anime1", false);
				
								GameObject.Find ("cutter").GetComponent<Animator> ().enabled = false;
								GameObject.Find ("cutter").AddComponent<Drag> ();
								
								yield return new WaitForSeconds (0.8f);
								GameObject.Find ("tree2" + count).GetComponent<Animator> ().enabled = false;
								count++;
								count2++;
				
				
								Debug.Log ("count == " + count);
								Debug.Log ("count2 == " + count2);
				
				
								if (count2 == 3) {
										count3 = 3;
								}

								Drag.flag = false;
						} 
			   
				}

				yield return new WaitForSeconds (1);
		}
}
