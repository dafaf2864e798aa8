/*
 * Runs a machine pass that the player goes through twice. Start slides clipObject in, and
 * tyrestop, called by iTween at the end of the move, enables onbtn and the hint. onbtn animates
 * rubmachine, shows the ruber sprite and brings in the next button. nxtscene counts passes in the
 * static value: the first pass reloads Scene13, and the second resets value and loads LoadingScene
 * with SceneNumber 14.
 */
using UnityEngine;
using System.Collections;

public class Scene13 : MonoBehaviour 
{
	/// <summary>
	/// Static, so the count survives Application.LoadLevel reloading this scene.
	/// </summary>
	static int value = 0;
	void Start()
	{
		Camera.main.aspect = 1.5f;

		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BannerBottom);

		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("clipObject"),iTween.Hash("x",7.19f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
	}

	void Update () 
	{
	}

	IEnumerator onbtn()
	{
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("rubmachine").GetComponent<Animator>().enabled = true;

		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();
		// Lowers the hint's sorting order to -1 instead of disabling it.
		GameObject.Find("s13hand1").GetComponent<SpriteRenderer>().sortingOrder = -1;

		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();

		// ruber appears 1.1 s in, and the sounds and green light stop 2 s later.
		yield return new WaitForSeconds(1.1f);

		GameObject.Find("ruber").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("handle of machine (1)").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);

		GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("handle of machine (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();

		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.6f,1.6f,1f),"speed",0.8f,"looptype","pingpong","easetype",iTween.EaseType.easeInOutQuart,"islocal",true));
	}
	IEnumerator nxtscene()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"islocal",true));
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();

		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();

		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("clipObject"),iTween.Hash("x",12.32f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));

		// Trace: the first pass goes from 0 to 1 and reloads Scene13; the second goes from 1 to 2,
		// resets to 0 and moves on.
		value++;
		yield return new WaitForSeconds(2f);



		if(value == 2) {
			Debug.Log ("i m in nxtscene");
			value = 0;
			LoadingScene.SceneNumber=14;
			Application.LoadLevel("LoadingScene");
		}
		else {
			Application.LoadLevel("Scene13");
		}
	}
	/// <summary>
	/// iTween end-of-move callback that stops the machinery sound and readies onbtn and its hint.
	/// </summary>
	public void tyrestop()
	{
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("s13hand1").GetComponent<SpriteRenderer>().enabled = true;
	}
}
