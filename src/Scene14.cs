/*
 * Runs a stamp-machine pass with the same two-pass loop as Scene13. Start slides clipObject in,
 * and iTween calls tyrestop at the end, which enables onbtn2 and the s14hand1 hint. onbtn runs the
 * stamp animation, shows the stamp sprite and brings in the next button. nxtscene reloads Scene14
 * after the first pass and loads LoadingScene with SceneNumber 15 after the second.
 */
using UnityEngine;
using System.Collections;

public class Scene14 : MonoBehaviour 
{
	/// <summary>
	/// Static pass counter that survives the reload of Scene14 between passes.
	/// </summary>
	static int value = 0;
	void Start()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("clipObject"),iTween.Hash("x",7.8f,"islocal",true,"time",3,"easetype","linear","onComplete","tyrestop","onCompleteTarget",gameObject));
	}

	void Update () 
	{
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

		// The first pass sets value to 1 and reloads Scene14; the second reaches 2, resets to 0
		// and loads LoadingScene.
		value++;
		yield return new WaitForSeconds(2f);

		if(value == 2 ) {
			Debug.Log ("i m in nxtscene");
			value = 0;
			LoadingScene.SceneNumber=15;
			Application.LoadLevel("LoadingScene");
		}
		else {
			Application.LoadLevel("Scene14");
		}
	}
	IEnumerator onbtn()
	{
		// Disabled here; tyrestop turns it back on.
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("stampmachine").GetComponent<Animator>().enabled = true;
		GameObject.Find("s14hand1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();

		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();

		// The stamp sprite appears 1.1 s in, the effects stop 2 s later, and then the next button
		// slides in.
		yield return new WaitForSeconds(1.1f);

		GameObject.Find("stamp").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(2f);

		GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();

		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.6f,1.6f,1f),"speed",0.8f,"looptype","pingpong","easetype",iTween.EaseType.easeInOutQuart,"islocal",true));
	}
	/// <summary>
	/// iTween end-of-move callback that shows the hint, stops the machinery sound and enables
	/// onbtn2.
	/// </summary>
	public void tyrestop()
	{
		GameObject.Find("s14hand1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Stop();
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
	}
}
