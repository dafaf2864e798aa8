/*
 * Shows a timed loading bar between scenes, then loads the scene picked by the static SceneNumber.
 * Other scenes set SceneNumber and then load "LoadingScene". Start resets the bar. Update grows it
 * every frame, and near 80 percent it may call one DorbeVan ad method for certain scene numbers.
 * At full fill, Update calls goToNextScene once. The percentage label follows the fill every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingScene : MonoBehaviour {

	public Image LoadingBar;
	
	private float LoadingTime;
	
	private bool barFilled;
	
	public Text percentageText;

	private bool interstitialLoaded;

    /// <summary>
    /// Static, so the value written by the previous scene survives the load: Scene8 writes 9,
    /// Scene9 writes 10 and newMain writes 1.
    /// </summary>
    public static int SceneNumber = 0;
	/// <summary>
	/// Counts loads for the whole session; it is raised only in goToNextScene.
	/// </summary>
	public static int loadNumber = 0;

	// Use this for initialization
	void Start () 
	{
		Camera.main.aspect = 1.5f;
        LoadingBar.fillAmount = 0;

		// Fill added per second: at 0.2 the bar takes about 5 seconds and reaches the 80 percent
		// ad check after about 4.
		LoadingTime = 0.2f;

		barFilled = false;

		interstitialLoaded = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (LoadingBar.fillAmount < 1) 
		{
			LoadingBar.fillAmount += LoadingTime * Time.deltaTime;

			// interstitialLoaded limits the ad call to one per visit. For scene numbers outside
			// both lists it stays false, so this check repeats every frame with no effect.
			if (LoadingBar.fillAmount * 100 >= 80 && interstitialLoaded == false) 
			{
				if (SceneNumber == 4 || SceneNumber == 6 || SceneNumber == 8 || SceneNumber == 10 || SceneNumber == 11 || SceneNumber == 14)
				{	
						Debug.Log(".....................Google Interstitial Showed.....................");
						interstitialLoaded = true;
						DorbeVan.ShowInterstitial();
				}
                else if (SceneNumber == 2  || SceneNumber == 16)
                {
                    Debug.Log(".....................Unity Interstitial Showed.....................");
                    interstitialLoaded = true;
                    DorbeVan.ShowUnityAd();
                }

			} 

		} 

		else if (LoadingBar.fillAmount >= 1 && barFilled == false)
		{			
				barFilled = true;
				goToNextScene ();
		}		

		// f0 gives a whole number, so a fill of 0.374 shows as 37.
		percentageText.text = (LoadingBar.fillAmount * 100).ToString ("f0");

	}

	private void goToNextScene()
	{
		Debug.Log(".....................Loading The Desired Scene.....................");
		loadNumber++;
        // A SceneNumber with no case, such as 19, loads nothing and the full bar stays on screen.
        // Both 0 and 100 go to HomePage1, while 18 goes to HomePage.
        switch (SceneNumber)
		{
		case 0:
			SceneManager.LoadScene ("HomePage1");
			break;
		case 1:
            SceneManager.LoadScene("Scene1");
            break;
		case 2:
			SceneManager.LoadScene ("Scene2");
			break;
        case 3:
            SceneManager.LoadScene("Scene3");
            break;
        case 4:
			SceneManager.LoadScene ("Scene4");
			break;
        case 5:
            SceneManager.LoadScene("Scene5");
            break;
        case 6:
			SceneManager.LoadScene ("Scene6");
			break;
        case 7:
            SceneManager.LoadScene("Scene7");
            break;
        case 8:
			SceneManager.LoadScene ("Scene8");
			break;
        case 9:
            SceneManager.LoadScene("Scene9");
            break;
        case 10:
			SceneManager.LoadScene ("Scene10");
			break;

        case 11:
            SceneManager.LoadScene("Scene11");
            break;
        case 12:
            SceneManager.LoadScene("Scene12");
            break;
        case 13:
            SceneManager.LoadScene("Scene13");
            break;
        case 14:
            SceneManager.LoadScene("Scene14");
            break;
        case 15:
            SceneManager.LoadScene("Scene15");
            break;
        case 16:
            SceneManager.LoadScene("Scene16");
            break;
        case 17:
            SceneManager.LoadScene("Scene17");
            break;
        case 18:
            SceneManager.LoadScene("HomePage");
            break;
        case 100:
			SceneManager.LoadScene ("HomePage1");
					break;	
		}
	}
}
