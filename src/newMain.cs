/*
 * Handles the home screen. Start keeps the 3:2 camera aspect and hides the banner. plybtn plays an
 * effect, waits two seconds, sets LoadingScene.SceneNumber to 1 and loads the loading scene.
 * rateUs and moreFun each play an effect and open a fixed external page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class newMain : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.HideAddBanner();
    }
    
    // Update is called once per frame
    void Update ()
	{
		
	}
    IEnumerator plybtn()
    {
        // The button is disabled first, so a second tap during the two-second wait cannot start
        // another load.
        GameObject.Find("playbtnObject").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("playbtnObject").GetComponent<Animator>().enabled = false;
        GameObject.Find("bigblast").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2);
        Debug.Log("i m in nxtscene");
        LoadingScene.SceneNumber = 1;
        Application.LoadLevel("LoadingScene");
        yield return new WaitForSeconds(1);
    }
    public void rateUs()
    {
        GameObject.Find("hitrate").GetComponent<ParticleSystem>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cricket.factory.bat.making");
    }
    public void moreFun()
    {
        GameObject.Find("hitmore").GetComponent<ParticleSystem>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=examplestudio");
    }
}
