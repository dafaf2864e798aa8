/*
 * Runs a scene whose steps open one after another: wheel 1, then wheel 2, then a bottle pour, then
 * wheel 3, then the next button. Each wheel handler disables its own button and hides its hint,
 * then enables the next control and hint. wheelbtn2 opens the colliders of the two bottles, and a
 * bottle hitting "boxcollider" plays the pour and then enables wheel 3. wheelbtn3 slides in
 * "next", and nxtscene loads scene 8 through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Scene7 : MonoBehaviour {


	/// <summary>
	/// Counts the machine steps and bottles that are done; nothing reads it.
	/// </summary>
	int count;
	/// <summary>
	/// The banner is hidden here, and count starts at zero on each load because it is an instance
	/// field.
	/// </summary>
	void Start () 
	{

		Camera.main.aspect = 1.5f;
		TeldetixAli.HideAddBanner();
		count = 0;
	}


	void Update () 
	{
	
	}

	/// <summary>
	/// The button is disabled at once so repeated taps cannot queue more loads during the
	/// two-second effect wait.
	/// </summary>
	IEnumerator nxtscene()
	{
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale",new Vector3(1.4f,1.4f,1),"islocal",true));
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
		GameObject.Find("water drops dripping (1)").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2);

		Debug.Log("i m in nxtscene");
		// SceneNumber is set before LoadLevel, so the static value is in place when the loading
		// scene starts.
		LoadingScene.SceneNumber = 8;
		Application.LoadLevel ("LoadingScene");
	}

	/// <summary>
	/// Wheel 2 and its hint are enabled right away, before the four-second machine run ends, so the
	/// next step opens without waiting.
	/// </summary>
	IEnumerator wheelbtn1()
	{
		GameObject.Find("wheel1").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("s7hand1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("greenlight1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("wheel2").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("s7hand2").GetComponent<SpriteRenderer>().enabled=true;

		GameObject.Find("machine1").GetComponent<Animator>().enabled=true;
		GameObject.Find("thinpart").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(4);
		GameObject.Find("machine1").GetComponent<Animator>().enabled=false;
		GameObject.Find("thinpart").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("greenlight1").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1);
		count = count+1;

	}


	/// <summary>
	/// This handler opens the colliders of "1bottle" and "2bottle2" and shows the drag hint, so the
	/// pour step can start while the varnish runs.
	/// </summary>
	IEnumerator wheelbtn2()
	{
		GameObject.Find("wheel2").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("s7hand2").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("greenlight2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("1bottle").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("2bottle2").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("s7hand3").GetComponent<SpriteRenderer>().enabled=true;

		GameObject.Find("varnish").GetComponent<Animator>().enabled=true;
		GameObject.Find("varnishpart").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(4);
		GameObject.Find("varnish").GetComponent<Animator>().enabled=false;
		GameObject.Find("varnishpart").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("greenlight2").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("machine sound (1)").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1);
		count = count+1;

	}



	/// <summary>
	/// This step slides "next" to x 3.7 and starts a ping-pong pulse on it. This is what leads to
	/// nxtscene.
	/// </summary>
	IEnumerator wheelbtn3()
	{
		GameObject.Find("wheel3").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("s7hand4").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("water tap (2)").GetComponent<AudioSource>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		GameObject.Find("mixturepart2").GetComponent<ParticleSystem>().Play();

		GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.7f,"islocal",true,"time",2,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("next"),iTween.Hash("scale", new Vector3(1.6f,1.6f,1),"speed",0.8f,"looptype", "pingpong","easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Unity runs this as a coroutine. It acts only when this object is named "boxcollider" and the
	/// other object is tagged "bottle".
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(transform.name == "boxcollider" && other.gameObject.transform.tag == "bottle")
		{
			
			GameObject.Find("s7hand3").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("water drops dripping (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			// Drag is removed from both bottles, so after one pour neither bottle can be moved
			// again.
			Destroy(GameObject.Find("1bottle").GetComponent<Drag>());
			Destroy(GameObject.Find("2bottle2").GetComponent<Drag>());
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<Animator>().enabled=true;
			// The first character of the bottle name gives x, so "1bottle" gives 1 and "2bottle2"
			// gives 2. A name that does not start with a digit makes int.Parse throw and ends the
			// coroutine here.
			int x = int.Parse(other.gameObject.name[0].ToString());
		
			yield return new WaitForSeconds(0.4f);
			// With x 2 the names are "gumparticle12" and "gumparticle22", while gumparticle01 and
			// 02 run for every bottle.
			GameObject.Find("gumparticle1"+x).GetComponent<ParticleSystem>().Play();
			GameObject.Find("gumparticle2"+x).GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();


			yield return new WaitForSeconds(1.4f);

			GameObject.Find("gumparticle01").GetComponent<ParticleSystem>().Play();
			GameObject.Find("gumparticle02").GetComponent<ParticleSystem>().Play();
			// Scales "liquied"+x down to zero, so the poured bottle's liquid empties.
			iTween.ScaleTo(GameObject.Find("liquied"+x),iTween.Hash("scale",new Vector3(0,0,1),"speed",0.3f,"easetype", iTween.EaseType.easeInOutQuart,"islocal",true));
			GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(5);
			GameObject.Find("gumparticle1"+x).GetComponent<ParticleSystem>().Stop();
			GameObject.Find("gumparticle2"+x).GetComponent<ParticleSystem>().Stop();
			yield return new WaitForSeconds(1.4f);
			GameObject.Find("gumparticle01").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("gumparticle02").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("water drops dripping (1)").GetComponent<AudioSource>().Stop();


			count = count+1;
			yield return new WaitForSeconds(0.1f);
			GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();
			GameObject.Find("mixturepart").GetComponent<ParticleSystem>().Play();
			// Wheel 3 and its hint open only after the pour's effects have stopped.
			GameObject.Find("wheel3").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("s7hand4").GetComponent<SpriteRenderer>().enabled=true;

		}
		yield return new WaitForSeconds(1);

	}
}
