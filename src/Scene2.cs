/*
 * Plays one of three tree rounds per load of Scene2, picking the tree from
 * GameManager.Instance.s2count. The on button fires a green laser. If a tree touches it, the laser
 * turns red, the tree gets a Drag component and must reach colliderObject before the next button
 * appears; otherwise the next button shows once the laser finishes. nxtscene advances s2count, and
 * 2 s later wait_nxtscene either reloads Scene2 for the next tree or resets the count and hands
 * scene 3 to LoadingScene. Static flag2 carries the laser result from the trigger to onbtn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene2 : MonoBehaviour {
    /// <summary>
    /// Trees are chosen by index s2count, which runs 0 to 2, so at least three entries are needed.
    /// </summary>
    public List<GameObject> listoftree = new List<GameObject>();
    /// <summary>
    /// Instance field, so it is true again on each reload. It lets tyrestop enable onbtn only at
    /// the first line arrival.
    /// </summary>
    bool flag = true;
    /// <summary>
    /// Set false when the green laser touches a tree. onbtn reads it after its 5 s sequence to
    /// decide whether to show the next button.
    /// </summary>
    static bool flag2 = true;

    

    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so the round's tree is active before the line moves. An s2count
        // past the list's end throws.
        listoftree[GameManager.Instance.s2count].SetActive(true);
    }

    void Start()
    {
        Camera.main.aspect = 1.5f;

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 11.03f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
        // Shows the s2hand1 hint at 1.8 s, just before the 2 s line move ends.
        Invoke("wait_hand", 1.8f);
    }

    public void wait_hand()
    {
        GameObject.Find("s2hand1").GetComponent<SpriteRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator onbtn()
    {
        GameObject.Find("s2hand1").GetComponent<SpriteRenderer>().enabled = false;

        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = false;
        // Enabling the collider lets the greenlaser trigger meet a tree.
        GameObject.Find("greenlaser").GetComponent<BoxCollider>().enabled = true;

        // Sorting order 8 draws the laser in front, and it is set back to -1 when the laser ends.
        GameObject.Find("greenlaser").GetComponent<SpriteRenderer>().sortingOrder = 8;
        GameObject.Find("greenlaser").GetComponent<Animator>().enabled = true;

        GameObject.Find("greenparticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("laser (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4.0f);
        GameObject.Find("laser (1)").GetComponent<AudioSource>().Stop();
        GameObject.Find("greenlight").GetComponent<ParticleSystem>().Play();

        GameObject.Find("greenlaser").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("greenparticle").GetComponent<ParticleSystem>().Stop();
        yield return new WaitForSeconds(1.0f);
        // If a tree hit the laser during the 5 s above, flag2 is false. The next button then stays
        // away until the tree reaches colliderObject.
        if (flag2)
        {
            Debug.Log("i m in flag2== " + flag2);
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        }


    }
    IEnumerator offbtn()
    {
        yield return new WaitForSeconds(1.0f);

    }



    IEnumerator nxtscene()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1f), "islocal", true));

        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("sparkle (1)").GetComponent<AudioSource>().Play();
        for (int i = 1; i < 18; i++)
        {
            GameObject.Find("bolt" + i).GetComponent<Animator>().enabled = true;
        }
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 18.41f, "islocal", true, "time", 2, "easetype", "linear", "onComplete", "tyrestop", "onCompleteTarget", this.gameObject));
        // Example: s2count 0 becomes 1, and wait_nxtscene reloads Scene2, whose Awake then shows
        // listoftree[1].
        GameManager.Instance.s2count = GameManager.Instance.s2count + 1;
        Invoke("wait_nxtscene", 2.0f);
       
        yield return new WaitForSeconds(1.0f);
    }
    public void wait_nxtscene()
    {
        
        // After the third tree, s2count is 3, which leaves the loop for scene 3.
        if (GameManager.Instance.s2count <= 2)
        {
            // flag2 is static and keeps its value across loads, so it is set true before either
            // load to start the next round with it true.
            flag2 = true;
            Application.LoadLevel("Scene2");
        }
        else
        {
            Debug.Log("i m in nxtscene");
            flag2 = true;
            GameManager.Instance.s2count = 0;

            LoadingScene.SceneNumber = 3;
            Application.LoadLevel("LoadingScene");
        }
        
    }


    IEnumerator OnTriggerEnter(Collider other)
    {
        
        // The greenlaser branch below is what enables colliderObject's collider for this branch.
        if (this.gameObject.transform.name == "colliderObject" && other.gameObject.tag == "tree")
        {

            GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("s2hand2").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(other.gameObject.GetComponent<Drag>());

            other.gameObject.SetActive(false);
            // Transform.Find also returns inactive children, which is how the hidden treecol is
            // reached and shown.
            GameObject.Find("colliderObject").transform.Find("treecol").gameObject.SetActive(true);

            yield return new WaitForSeconds(1.0f);
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.7f, "islocal", true, "time", 2, "easetype", iTween.EaseType.easeInExpo));      // for next button scale
            iTween.ScaleTo(GameObject.Find("next"), iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        }

        // Two separate ifs, so the instance's own name picks which branch, if any, runs.
        if (this.gameObject.transform.name == "greenlaser" && other.gameObject.tag == "tree")
        {

            // Tells onbtn, which is still waiting, not to show the next button.
            flag2 = false;
            Debug.Log("i m in flag2trigger== " + flag2);
            GameObject.Find("greenlaser").GetComponent<SpriteRenderer>().sortingOrder = -1;
            GameObject.Find("greenparticle").GetComponent<ParticleSystem>().Stop();

            GameObject.Find("redlaser").GetComponent<SpriteRenderer>().sortingOrder = 8;
            GameObject.Find("redlaser").GetComponent<Animator>().enabled = true;

            GameObject.Find("redparticle").GetComponent<ParticleSystem>().Play();
            GameObject.Find("laser (1)").GetComponent<AudioSource>().Play();
            GameObject.Find("sparkle sound - click (1)").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(4.0f);

            GameObject.Find("greenlight").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("laser (1)").GetComponent<AudioSource>().Stop();
            GameObject.Find("redlight").GetComponent<ParticleSystem>().Play();

            GameObject.Find("redlaser").GetComponent<SpriteRenderer>().sortingOrder = -1;
            GameObject.Find("redparticle").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(1.0f);

            // Gives the tree back a Drag component, which the colliderObject branch removes again
            // on arrival.
            other.gameObject.AddComponent<Drag>();
            GameObject.Find("colliderObject").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("s2hand2").GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleTo(other.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1f), "speed", 0.8f, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
        }
        yield return new WaitForSeconds(1.0f);
    }
    public void tyrestop()
    {

        // nxtscene's line move calls tyrestop too, and flag stops onbtn being enabled at that
        // point.
        if (flag)
        {
            flag = false;
        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
         }
        GameObject.Find("conveyor belt (1)").GetComponent<AudioSource>().Stop();

        for (int i = 1; i < 18; i++)
        {
            GameObject.Find("bolt" + i).GetComponent<Animator>().enabled = false;
        }
    }
}
