/*
 * Runs the level-end scene. The static completion flag picks the complete or the fail panel, and a
 * completed level may raise the stored highest level. Background volume follows the Sound setting,
 * and an ad is shown. Restart, next and menu show the loading panel and load a scene one second
 * later; next also sets mainUI.isNotShowAdd first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;
using admob;

public class level_end : MonoBehaviour {
	public GameObject levelComplete,levelFail,levelLoad;

	int select_level,high_level;
	int i_totTime,i_totObject,i_ObjectScore,i_tot,i_allCoins;

	// Use this for initialization
	void Start () {
		levelLoad.SetActive (false);
		if(level_handelling.IsComplete)
		{
			levelComplete.SetActive (true);
			levelFail.SetActive (false);
			unlock ();
		}
		else{
			levelFail.SetActive (true);
			levelComplete.SetActive (false);
		}

        Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        Admob.Instance().loadInterstitial();

        if (PlayerPrefs.GetInt("Sound") == 0)
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 0f;
        else
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 1f;

        // Same fallback as the pause menu: a video ad, then an interstitial, otherwise the last
        // provider.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }


	// Update is called once per frame
	void Update () {
		
	}
	public void Restart()
	{
        clickSound();
        levelLoad.SetActive (true);
		Invoke("Reload",1f); 
	}
	public void next()
	{
        clickSound();
        levelLoad.SetActive (true);
		Invoke("NextLevel",1f); 
	} 
	public void menu()
	{
        clickSound();
        levelLoad.SetActive (true);
		Invoke("Home",1f);
	}
	void unlock()
	{
		// Example: level 5 with highest 4 gives 4 >= 4, so highest becomes 5; replaying level 3
		// with highest 4 leaves it unchanged. Missing keys read as 0.
		select_level = PlayerPrefs.GetInt("SelectLevel");
		high_level = PlayerPrefs.GetInt("HighestLevelA1");

		if(select_level-1 >= high_level)
		{
			PlayerPrefs.SetInt("HighestLevelA1",select_level);
		}
	}
    void clickSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        { GameObject.Find("Click").GetComponent<AudioSource>().Play(); }
    }
    void Reload()
	{
		Application.LoadLevel (2);
	}

	void Home()
	{
		Application.LoadLevel (1);
	}

	void NextLevel()
	{
        mainUI.isNotShowAdd = true;
		Application.LoadLevel (1);
	}


}
