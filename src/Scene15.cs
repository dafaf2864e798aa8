/*
 * Runs one round of a conveyor scene. On start the line slides in, and tyrestop re-enables the on
 * button. onbtn arms the Scanner collider, and a bat-tagged object entering the Scanner plays its
 * effects and brings in a pulsing next button. nxtscene then replays the conveyor and either
 * reloads Scene15 or, on the third pass, hands scene 16 to LoadingScene. Passes are counted in
 * static count2, which keeps its value across Application.LoadLevel, while the reloaded
 * component's instance state starts fresh.
 */
using UnityEngine;
using System.Collections;

public class Scene15 : MonoBehaviour {
    static int count = 0;
    /// <summary>
    /// Counts finished passes through nxtscene. It is static so the value carries over Scene15
    /// reloads, and it is reset to 0 when the third pass moves on.
    /// </summary>
    static int count2 = 0; // for loop count

    // Use this for initialization
    void Start () {

        Camera.main.aspect = 1.5f;

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
        // Moves line to local x 9 over 2 s. When the tween ends, iTween sends tyrestop to this
        // object, which stops the belt sound and re-enables the on button.
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 9.0f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));

    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    IEnumerator onbtn()
    {
        // Disabling the button stops a second press from rerunning this sequence until tyrestop
        // enables it again.
        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = false;
        
        // The Scanner trigger reacts only once its collider is on, so the bat check in
        // OnTriggerEnter can succeed only after this press.
        GameObject.Find("Scanner").GetComponent<BoxCollider>().enabled = true;

        GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();
        GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.0f);
    }
    IEnumerator offbtn()
    {
        GameObject.Find("offbtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();
        

        yield return new WaitForSeconds(1.0f);
    }

    IEnumerator nxtscene()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1f), "islocal", true));

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        GameObject.Find("sparkle (2)").GetComponent<AudioSource>().Play();
        
        // Covers bolt1 to bolt17. Each must exist and hold an Animator, since GameObject.Find
        // returns null for a missing or inactive object.
        for (int i = 1; i < 18; i++)
        {
            GameObject.Find("bolt" + i).GetComponent<Animator>().enabled = true;
        }
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
        for (int i = 1; i < 18; i++)
        {
            GameObject.Find("bolt" + i).GetComponent<Animator>().enabled = true;
        }
        // This 4 s move to x 23 is still running when the 2 s wait below ends and a level load
        // starts.
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 23f, "islocal", true, "time", 4, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("batObject2"), iTween.Hash("x", 2.28f, "islocal", true, "time", 1, "easetype", "linear"));

        count2++;
        yield return new WaitForSeconds(2.0f);
        // Example: the first two passes give count2 1 and 2 and reload Scene15. The third gives 3,
        // clears both counters and loads LoadingScene with scene 16.
        if (count2 == 3)
        {
            
            Debug.Log("i m in nxtscene");
        
            count = 0;
            count2 = 0;
            LoadingScene.SceneNumber = 16;
            Application.LoadLevel("LoadingScene");
        }
        else
        {
            Application.LoadLevel("Scene15");
        }


    }

    IEnumerator OnTriggerEnter(Collider other)
    {
        // Acts only for the instance on the object named Scanner meeting a collider tagged bat.
        // Any other pair just waits the final second.
        if (this.gameObject.transform.name == "Scanner" && other.gameObject.transform.tag == ("bat"))
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
            GameObject.Find("s15hand1").GetComponent<SpriteRenderer>().sortingOrder = -1;
            yield return new WaitForSeconds(1.2f);


            GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("Spiral_02.1.3 Portal (1)").GetComponent<ParticleSystem>().Play();
            // batpiece0 animates for 1.3 s, then its Animator is disabled, halting it.
            GameObject.Find("batpiece0").GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.3f);
            GameObject.Find("batpiece0").GetComponent<Animator>().enabled = false;

            // for next button scale
            
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
        
            // Ends the machinery loop started in onbtn.
            GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Stop();
            
        }
        yield return new WaitForSeconds(1.0f);
    }

    /// <summary>
    /// Runs as the onComplete of both line moves, so it re-enables onbtn and shows the s15hand1
    /// hint whenever the line stops.
    /// </summary>
    public void tyrestop()
    {
   
            GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
            
            GameObject.Find("s15hand1").GetComponent<SpriteRenderer>().enabled = true;   
        

        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();

        for (int i=1; i < 18; i++)
        {
            GameObject.Find("bolt" + i).GetComponent<Animator>().enabled = false;
        }
     }
}
