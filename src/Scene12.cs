/*
 * Runs a cutting scene. Start slides "line" in, and iTween calls tyrestop when it stops, which
 * enables the s12machine collider and shows its hint. When batpiece meets s12machine, the trigger
 * plays the cutting effects, grows batsheet and then brings in the pulsing next button. nxtscene
 * plays the exit effects and loads LoadingScene with SceneNumber 11.
 */
using UnityEngine;
using System.Collections;

public class Scene12 : MonoBehaviour 
{
	void Start()
	{
		Camera.main.aspect = 1.5f;

		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BannerBottom);

		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",4.94f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
	}

	void Update () 
	{
	}

	/// <summary>
	/// Runs as a coroutine and acts only on the object named batpiece when s12machine enters.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(transform.gameObject.transform.name == "batpiece" && other.gameObject.transform.name == "s12machine")
		{
			Destroy(other.gameObject.GetComponent<Drag>());
			other.gameObject.GetComponent<Animator>().enabled = true;

			GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();
			// Lowers the hint's sorting order to -1 instead of hiding it, so sprites with a higher
			// order draw over it.
			GameObject.Find("s12hand1").GetComponent<SpriteRenderer>().sortingOrder = -1;

			GameObject.Find("cutting cubes (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds(1f);

			// Grows batsheet to local x scale 1 at speed 0.2, not over a fixed time.
			iTween.ScaleTo(GameObject.Find("batsheet"),iTween.Hash("x",1,"speed",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));

			yield return new WaitForSeconds(5f);

			GameObject.Find("cutting cubes (1)").GetComponent<AudioSource>().Stop();

			// Timing from contact to the next button is 1 + 5 + 2 = 8 seconds.
			yield return new WaitForSeconds(2f);

			GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Stop();

			GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.6f,1.6f,1f),"speed",0.8f,"looptype","pingpong","easetype",iTween.EaseType.easeInOutQuart,"islocal",true));
		}
		yield return new WaitForSeconds(1f);
	}
	IEnumerator nxtscene()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"islocal",true));
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();

		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();

		for(int i=1;i<18;i++)
		{
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled = true;
		}
		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("line"),iTween.Hash("x",13.96f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));

		// Waits 2 seconds, less than the 3-second line move, before changing scene.
		yield return new WaitForSeconds(2f);

		Debug.Log ("i m in nxtscene");
		LoadingScene.SceneNumber=11;
		Application.LoadLevel("LoadingScene");
	}
	/// <summary>
	/// iTween end-of-move callback. It re-arms the machine collider and hint, stops the belt sound
	/// and freezes bolt1 to bolt17.
	/// </summary>
	public void tyrestop()
	{
		GameObject.Find("s12machine").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("s12hand1").GetComponent<SpriteRenderer>().enabled = true;

		GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();
		for(int i=1;i<18;i++)
		{
			GameObject.Find("bolt"+i).GetComponent<Animator>().enabled = false;
		}
	}
}
