/*
 * Runs the level selection screen. Start sets up AdMob with the IDs held in mainUI, preloads an
 * interstitial, then calls setBtn to unlock buttons up to the progress saved under HighestLevelA1.
 * Each levelN handler saves its number as SelectLevel, the key the gameplay scene reads. If
 * progress allows, it calls common, which shows the loading object and loads build scene 2 two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class level_selection : MonoBehaviour {

    public GameObject loading; public GameObject vehicle_sel; public GameObject level_sel;

    int hl;
    public GameObject[] button;
    public GameObject[] lock_lev;
    int hlA1,hlA2,hlA3,hlA4,hlA5,hlA6;
    // Use this for initialization
	void Start () {

        // Reads the static IDs that mainUI.Start assigns; until that runs they are null.
        admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        admob.Admob.Instance().loadInterstitial();
        setBtn();

    }
	
	// Update is called once per frame
	void Update () {

    }

    public void setBtn()
    {

        // All ten buttons start locked, so both arrays need at least ten entries.
        for (int i = 0; i <= 9; i++)
        {
            button[i].GetComponent<Button>().interactable = false;
            lock_lev[i].SetActive(true);

        }
        // HighestLevelA1 is the index of the last unlocked button. The unsaved value 0 unlocks
        // level 1 only, and 3 unlocks levels 1 to 4.
        hl = PlayerPrefs.GetInt("HighestLevelA1");
        for (int i = 0; i <= hl; i++)
        {
            button[i].GetComponent<Button>().interactable = true;
            lock_lev[i].SetActive(false);
        }

    }




    public void level1()
    {  
        // Level 1 needs no progress check.
        PlayerPrefs.SetInt("SelectLevel", 1);
        common();
    }

    public void level2()
    {
        // SelectLevel is saved even when the check below fails; nothing loads in that case.
        PlayerPrefs.SetInt("SelectLevel", 2);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        // Level N needs HighestLevelA1 of at least N minus 1, the same rule setBtn uses for the
        // buttons.
        if (hlA1 >= 1)
        {
            common();
        }
        
    }

    public void level3()
    {
        PlayerPrefs.SetInt("SelectLevel", 3);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 2)
        {
            common();
        }
        
    }

    public void level4()
    {
        PlayerPrefs.SetInt("SelectLevel", 4);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 3)
        {
            common();
        }
        
    }

    public void level5()
    {
        PlayerPrefs.SetInt("SelectLevel", 5);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 4)
        {
            common();
        }
        
    }

    public void level6()
    {
        PlayerPrefs.SetInt("SelectLevel",6);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 5)
        {
            common();
        }
        
    }

    public void level7()
    {
        PlayerPrefs.SetInt("SelectLevel", 7);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 6)
        {
            common();
        }
        
    }

    public void level8()
    {
        PlayerPrefs.SetInt("SelectLevel", 8);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 7)
        {
            common();
        }
        
    }

    public void level9()
    {
        PlayerPrefs.SetInt("SelectLevel", 9);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 8)
        {
            common();
        }
        
    }

    public void level10()
    {
        PlayerPrefs.SetInt("SelectLevel", 10);
        hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
        if (hlA1 >= 9)
        {
            common();
        }
        
    }
    public void level11()
    {

    }

    public void level12()
    {

    }

    public void level13()
    {

    }

    public void level14()
    {

    }

    public void level15()
    {
      
    }

    void common()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
        loading.SetActive(true);
        // The delay keeps the loading object on screen for two seconds before scene 2 replaces
        // this one.
        Invoke("loadNext", 2.0f);
    }

    void loadNext()
    {
        Application.LoadLevel(2);
    }
}
