/*
 * Runs a drag-and-drop step where objects tagged rub are dropped into a basket. Start makes rub1
 * to rub6 pulse. OnTriggerEnter settles each drop in the basket and counts it, and after the sixth
 * drop the next button slides in and pulses. nxtscene plays effects, waits two seconds, sets
 * LoadingScene.SceneNumber to 9 and loads the loading scene.
 */
using UnityEngine;
using System.Collections;

public class Scene8 : MonoBehaviour
{
    
    // Use this for initialization
    int count;
    void Start()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Top);
        count = 0;
        // i runs from 1 to 6, matching rub1 through rub6; six is also the count OnTriggerEnter
        // waits for.
        for (int i = 1; i < 7; i++)
        {
            iTween.ScaleTo(GameObject.Find("rub" + i), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "speed", 0.5f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));     
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator nxtscene()
    {
        // Disabling the button first stops repeated presses from starting the sequence again
        // during the two-second wait.
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1), "islocal", true));
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2);
        Debug.Log("i m in nxtscene");
        LoadingScene.SceneNumber = 9;
        Application.LoadLevel("LoadingScene");
    }
    IEnumerator OnTriggerEnter(Collider other)
    {
        // Only the basket object's copy of this script reacts, and only to colliders tagged rub.
        if (this.gameObject.transform.name == "basket" && other.gameObject.transform.tag == "rub" )
        {
                // Removing Drag and stopping the pulse tween leaves the object free for the MoveTo
                // below, which places it at a random x of 0 to 0.6 and y of -2.7 to -2.15.
                Destroy(other.gameObject.GetComponent<Drag>());
                iTween.Stop(other.gameObject);
                GameObject.Find("s8hand1").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkle 2 (1)").GetComponent<AudioSource>().Play();
            iTween.MoveTo(other.gameObject, iTween.Hash("x", Random.Range(0.0f, 0.6f), "y", Random.Range(-2.7f, -2.15f), "islocal", true,"time",1,"easetype",iTween.EaseType.linear));
                yield return new WaitForSeconds(1);
                // Counted only after the one-second move, so the next button appears about a
                // second after the sixth rub lands.
                count = count + 1;
                if (count == 6)
                {
                iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeInExpo));
                iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
            }
            
        }
        yield return new WaitForSeconds(1);
    }

}
