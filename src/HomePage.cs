/*
 * Sets the main camera's aspect and calls DorbeVan.ShowAddBanner at start. homebtn plays a
 * particle burst, waits 2 s, stores scene number 0 in LoadingScene.SceneNumber and loads
 * LoadingScene. If this object is named bat, a ball entering its trigger plays hit particles and a
 * voice clip.
 */
using UnityEngine;
using System.Collections;

public class HomePage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// 3 / 2f is float division, so the aspect is 1.5, not the integer 1.
		Camera.main.aspect = 3 / 2f;

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.topCenter);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator homebtn()
	{
		GameObject.Find("home").GetComponent<tk2dButton>().enabled=false;

		GameObject.Find ("bigblast").GetComponent <ParticleSystem>().Play();
		
		yield return new WaitForSeconds (2f);
		Debug.Log ("i m in nxtscene");
		
		LoadingScene.SceneNumber=0;
		Application.LoadLevel("LoadingScene");
		
		yield return new WaitForSeconds (1);
		
	}

	IEnumerator OnTriggerEnter (Collider other)
	{
		if (gameObject.transform.name == "bat") {
			if (other.gameObject.transform.name == "ball") {
				GameObject.Find ("Hit_03").GetComponent <ParticleSystem>().Play();
				GameObject.Find ("effectsPartical 2").GetComponent<ParticleSystem>().Play ();

				GameObject.Find ("children voice hey (1)").GetComponent<AudioSource>().Play ();
			}
			yield return new WaitForSeconds (1);
		}


	}
}
