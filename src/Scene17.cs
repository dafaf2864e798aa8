/*
 * Runs a packing round. The conveyor line advances in steps, and each pack-tagged object that
 * enters the trail is parented to it, stacked and advances the line once more. The third pack
 * brings in the pulsing next button, and nxtscene drives the truck off, resets the static pack
 * count and hands scene 18 to LoadingScene. Each line move ends in tyrestop, which stops the belt
 * sound and bolt animators. The static count keeps its value across scene loads, so nxtscene is
 * where it is cleared.
 */
using UnityEngine;
using System.Collections;

public class Scene17 : MonoBehaviour {
    /// <summary>
    /// Packs loaded so far. It is static, so only nxtscene clears it.
    /// </summary>
    static int count = 0;
    /// <summary>
    /// Vertical step for stacking packs on the trail, reset to 0 in Start on each load.
    /// </summary>
    float offset;
    // Use this for initialization
    void Start () {
        offset = 0f;
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();

        // First line move, to local x 7.58. Packs 1 and 2 later push it to 11.51 and 15.55.
        iTween.MoveTo(GameObject.Find("lineObject"), iTween.Hash("x", 7.58f, "islocal", true, "time", 1, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator nxtscene()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1f), "islocal", true));
        
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("truck moving (1)").GetComponent<AudioSource>().Play();
        
        iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 15.0f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop2", "onCompleteTarget", this.gameObject));
        // t3 and t4 loop every 5 s with no end, so only the level load below ends them.
        iTween.RotateBy(GameObject.Find("t3"), iTween.Hash("z", -180, "time", 5, "looptype", "loop", "easetype", "linear"));
        iTween.RotateBy(GameObject.Find("t4"), iTween.Hash("z", -180, "time", 5, "looptype", "loop", "easetype", "linear"));
        yield return new WaitForSeconds(2.0f);
      
        Debug.Log("i m in nxtscene");
        count = 0;
        // 18 opens the end screen, HomePage.
        LoadingScene.SceneNumber = 18;
        Application.LoadLevel("LoadingScene");
    }

    IEnumerator OnTriggerEnter(Collider other)
    {
        // Acts only for the instance on the object named trail meeting a pack-tagged collider.
        if (this.gameObject.transform.name == "trail" && other.gameObject.transform.tag == ("pack"))
        {

            // Drag is removed from the pack before it is parented to trail and tweened into place.
            Destroy(other.gameObject.GetComponent<Drag>());
            

            GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
            GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
            // Parenting first makes the islocal move below relative to trail.
            other.gameObject.transform.parent = GameObject.Find("trail").transform;
        

            // Each pack sits 0.05 higher than the last: local y -0.42, -0.37 and -0.32 for packs 1
            // to 3.
            iTween.MoveTo(other.gameObject, iTween.Hash("x", -0.64f, "y", -0.42f  + offset, "islocal", true, "time", 0.5f, "easetype", "linear"));
            
            offset +=0.05f;
            count++;
            // Packs 1 and 2 each run the belt to the next stop, and pack 3 shows the next button.
            // A count above 3 matches no case, so only the effects above run.
            switch (count)
            {
                case 1:
                    for (int k = 1; k < 18; k++)
                    {
                        GameObject.Find("bolt" + k).GetComponent<Animator>().enabled = true;
                    }
                    GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
                    iTween.MoveTo(GameObject.Find("lineObject"), iTween.Hash("x", 11.51f, "islocal", true, "time", 1, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
                    break;

                case 2:
                    for (int k = 1; k < 18; k++)
                    {
                        GameObject.Find("bolt" + k).GetComponent<Animator>().enabled = true;
                    }
                    GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
                    iTween.MoveTo(GameObject.Find("lineObject"), iTween.Hash("x", 15.55f, "islocal", true, "time", 1, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
                    break;

                case 3:
                    iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInExpo));
                    iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
                    break;
            }

            yield return new WaitForSeconds(1.0f);
        }
        
    }

    public void tyrestop()
    {
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();

        // bolt1 to bolt17 each need an Animator here, as in the two switch cases.
        for (int k=1; k < 18; k++)
        {
            GameObject.Find("bolt" + k).GetComponent<Animator>().enabled = false;
        }
    }
}
