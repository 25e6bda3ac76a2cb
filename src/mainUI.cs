/*
 * Runs the main menu scene. Start sets up Unity Ads and AdMob, shows a top banner and keeps the
 * screen awake. It then opens either straight on level selection or on a loading screen with an
 * interstitial before the menu. The class also owns the Sound preference that other scenes read:
 * it toggles it with the on and off icons and mutes the bg_music source. The other handlers open
 * store pages, switch panels and confirm before quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using UnityEngine.Advertisements;

public class mainUI : MonoBehaviour {

    /// <summary>
    /// Ad unit IDs set in Start and read by level_selection through these static fields.
    /// </summary>
    public static string banner = null;
    public static string inter = null;
    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject loading;
    public GameObject quitPannel;
    public GameObject soundOn, soundOff;

    /// <summary>
    /// When set before this scene loads, Start skips the ad and loading screen once and clears it.
    /// </summary>
    public static bool isNotShowAdd;
    /// <summary>
    /// Inverse of Sound: 0 while sound is on, 1 while muted.
    /// </summary>
    int soundVal;

    string body = "Download and The most thrilling 3D game with realistic effect. It contains Beautiful  HD environment with Easy and smooth controls of differnet kind of vehicle https://play.google.com/store/apps/details?id=com.example.parkingsimulator";

    /// <summary>
    /// Static, so it stays true across scene loads once the first Start runs.
    /// </summary>
    public static bool is_music;

    void Start()
    {

        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        banner = "YOUR_ADMOB_BANNER_UNIT_ID";
        inter = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        Admob.Instance().initAdmob(banner, inter);
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
        Admob.Instance().loadInterstitial();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundVal = 0;
        soundOn.SetActive(true);
        soundOff.SetActive(false);
        Time.timeScale = 1;

        mainMenu.SetActive(false);
        
        // Either way the player ends on level selection or, after three seconds, on the main menu;
        // the ad attempt comes one second in.
        if (isNotShowAdd)
        {
            isNotShowAdd = false;
            levelSelection.SetActive(true);
            loading.SetActive(false);
        }
        else
        {
            Invoke("showAdd", 1.0f);
            loading.SetActive(true);
            levelSelection.SetActive(false);
            Invoke("showMenu", 3f);
        }

        // Only the first Start forces Sound to 1; later visits restore the icons and volume from
        // the saved value.
        if(!is_music)
        {
            is_music = true;
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
            PlayerPrefs.SetInt("Sound", 1);
        }

        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            soundVal = 1;

        }

        else
        {
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            soundVal = 0;
        }

       
    }

    void showAdd()
    {   

        // Shows the interstitial only if it has finished loading; otherwise no ad appears on this
        // visit.
        if(Admob.Instance().isInterstitialReady())
        {
        
         Admob.Instance().showInterstitial();
        
        }
    }

    void showMenu()
    {
        loading.SetActive(false);
        mainMenu.SetActive(true);
    }

    // Update is called once per frame
    void Update () {

    	
        
    }

    public void Play()
    {
       
        clickSound();
        mainMenu.SetActive(false);
        levelSelection.SetActive(true);


    }

    public void rate_us()
    {
     
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.constructionsimulator");
    }

    public void more_games()
    {
        
        clickSound();
        Application.OpenURL("https://play.google.com/store/search?q=example%20studio&hl=en");
    }

    public void share()
    {
        clickSound();
    }

    public void sound_on()
    {
        // Works as a toggle. When soundVal is 0, sound is on, so the press mutes and saves 0.
        // Otherwise it saves 1 first, so the following clickSound is audible.
        if (soundVal == 0)
        {
            PlayerPrefs.SetInt("Sound", 0);
            soundVal = 1;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;

        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundVal = 0;
            soundOff.SetActive(false);
            soundOn.SetActive(true);
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
            clickSound();
        }
        
    }

    public void backFromLevlSel()
    {
        clickSound();
        levelSelection.SetActive(false); loading.SetActive(false);
        mainMenu.SetActive(true);

    }

    void loadNext()
    {
        Application.LoadLevel(1);
    }

    public void quit()
    {
        clickSound();
        quitPannel.SetActive(true);
    }
    public void yes()
    {
        Application.Quit();
    }

    public void no()
    {
        clickSound();
        quitPannel.SetActive(false);
    }

    void clickSound()
    {
        // Clicks stay silent unless Sound is exactly 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
    }

    public void test()
    {
        Application.LoadLevel(1);
    }

    
}
