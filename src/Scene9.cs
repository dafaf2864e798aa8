/*
 * Drives a chain of machine steps. wheelbtn1 enables the power button. onbtn toggles the power
 * button's sprite, starts the drills, and unlocks five rub objects and the machine collider. Each
 * rub dropped into the machine is animated and raises the rubmixture bar, and after the fifth drop
 * wheel2 is enabled. wheelbtn2 empties the mixture and brings in the next button, whose nxtscene
 * sets LoadingScene.SceneNumber to 10 and loads the loading scene. The hand sprites s9hand1 to
 * s9hand4 are shown and hidden to point at the next step.
 */
using UnityEngine;
using System.Collections;

public class Scene9 : MonoBehaviour
{
    /// <summary>
    /// Static, so the on/off sprite state lasts across reloads of this scene. When it is true, the
    /// next press shows onbtn2 and hides onbtn1.
    /// </summary>
    static bool flag = true;
    
    // Use this for initialization
    int count;
    void Start()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
        count = 0;

    }
    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator onbtn()
    {
        GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();
       
        // The button disables itself so the press cannot repeat during the waits below.
        GameObject.Find("btnObject").GetComponent<tk2dButton>().enabled = false;
       GameObject.Find("s9hand4").GetComponent<SpriteRenderer>().enabled = false;
       GameObject.Find("machinery running (1)").GetComponent<AudioSource>().Play();
        if (flag==true)
        {
            Debug.Log("i m in onbtn click");
            GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().enabled = false;
            flag = false;
        }
        else
        {
            GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().enabled = true;
            flag = true;
        }
        GameObject.Find("drill1").GetComponent<Animator>().enabled = true;
        GameObject.Find("drill2").GetComponent<Animator>().enabled = true;
        // Pulses rub1 to rub5. These are the same five whose colliders are enabled a second later,
        // and the five drops OnTriggerEnter counts.
        for (int i = 1; i < 6; i++)
        {
            iTween.ScaleTo(GameObject.Find("rub" + i), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "speed", 0.5f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
        }
        yield return new WaitForSeconds(1);
        GameObject.Find("s9hand3").GetComponent<SpriteRenderer>().enabled = true;
        // The machine's collider turns on only at this point, so rubs cannot be dropped in before
        // the drills start.
        GameObject.Find("machine").GetComponent<BoxCollider>().enabled = true;
        for (int j = 1; j <= 5; j++)
        {
            GameObject.Find("rub" + j).GetComponent<BoxCollider>().enabled = true;
        }
        yield return new WaitForSeconds(1);
      
    }
    /// <summary>
    /// First step: after a one-second effect it shows s9hand4 and enables btnObject, which lets
    /// onbtn be pressed.
    /// </summary>
    IEnumerator wheelbtn1()
    {
        GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("wheel1").GetComponent<tk2dButton>().enabled = false;
       
        GameObject.Find("wheel1").GetComponent<Animator>().enabled = true;
        GameObject.Find("s9hand1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("FireMobile").GetComponent<ParticleSystem>().Play();
        GameObject.Find("firework (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        GameObject.Find("s9hand4").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("btnObject").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// Final step, reachable once OnTriggerEnter enables wheel2 after five drops. Scaling
    /// rubmixture's y to 0 empties the bar, then the next button slides to x 3.7 and pulses.
    /// </summary>
    public void wheelbtn2()
    {
        GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("wheel2").GetComponent<tk2dButton>().enabled = false;
        
        GameObject.Find("wheel2").GetComponent<Animator>().enabled = true;
        GameObject.Find("s9hand2").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("salt_particle").GetComponent<ParticleSystem>().Play();

        iTween.ScaleTo(GameObject.Find("rubmixture"), iTween.Hash("scale", new Vector3(1.0625f, 0, 1), "speed", 0.2f, "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));

    }
    IEnumerator nxtscene()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1), "islocal", true));

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        GameObject.Find("sparkle (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        Debug.Log("i m in nxtscene");
        // Resetting the static flag makes the next visit start from the same button state.
        flag = true;
        LoadingScene.SceneNumber = 10;
        Application.LoadLevel("LoadingScene");
    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        // Only the machine's copy of this script handles drops, and only from objects tagged rub.
        if (this.gameObject.transform.name == "machine" && other.gameObject.transform.tag == "rub")
        {
            GameObject.Find("s9hand3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();

                Destroy(other.gameObject.GetComponent<Drag>());
            iTween.Stop(other.gameObject);
            // Disabling the collider keeps the same rub from triggering and counting again.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<Animator>().enabled = true;
            // The mixture grows only after this 3.26-second wait. Rubs dropped in quick succession
            // raise it in turn as their waits end.
            yield return new WaitForSeconds(3.26f);
            // val starts at 0.2 and rises by 0.2 per drop, so the y scale goes about 0.2, 0.4,
            // 0.6, 0.8, 1.0 over the five drops.
            iTween.ScaleTo(GameObject.Find("rubmixture"), iTween.Hash("scale", new Vector3(1.0625f, val, 1), "speed", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
            val = val + 0.2f;
            count = count + 1;
            if (count == 5)
            {
                GameObject.Find("s9hand2").GetComponent<SpriteRenderer>().enabled = true;

                GameObject.Find("wheel2").GetComponent<tk2dButton>().enabled = true;
            }
            
        }
    }
    /// <summary>
    /// Target height for the next mixture step. It is a field so it carries across the separate
    /// OnTriggerEnter coroutines.
    /// </summary>
    private float val = 0.2f;
}
