/*
 * Runs the in-game pause menu and the steering mode of the object tagged Player. Pausing freezes
 * time and tries to show an ad. Resuming restores time and the level's controls. Restart and menu
 * show a loading panel before a scene loads. Steering is switched through the RCCCarControllerV2
 * flags, and val records which of three modes changeControl enters next; OnResume reads val to
 * decide whether to turn the wheel back on. Levels 3 and 8 swap canvases instead of using those
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;
using admob;
public class PlayUI : MonoBehaviour
{
    int Level_complete;
    public GameObject pausemenu, sliderCanvas, RCCCanvas, TouchCanvas, loadPanel;
    public int val;
    public int levelNo;
    public GameObject Steering_wheel;
    public GameObject steer_left;
    public GameObject steer_right;
    public GameObject[] btn;


    // Use this for initialization
    void Start()
    {
        levelNo = PlayerPrefs.GetInt("SelectLevel", 1);
        loadPanel.SetActive(false);
        val = 1;
        // Outside levels 3 and 8 the wheel starts off, which matches val = 1, so the first
        // changeControl press turns on accelerometer steering.
        if (levelNo != 3 && levelNo != 8)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }

        // Loading an interstitial here gives the isInterstitialReady check in OnPause a chance to
        // succeed later.
        Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        Admob.Instance().loadInterstitial();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnPause()
    {
        clickSound();
        // A time scale of 0 stops time-based movement while the menu is open; OnResume and
        // OnRestart set it back to 1.
        Time.timeScale = 0;
        pausemenu.SetActive(true);
        if (levelNo == 3 || levelNo == 8)
        {
            RCCCanvas.GetComponent<Canvas>().enabled = true;
            sliderCanvas.GetComponent<Canvas>().enabled = false;
            TouchCanvas.GetComponent<Canvas>().enabled = false;
        }
        else
        {
            // val is 1 at start and after the press that enabled the wheel, so the wheel is
            // switched off only in that mode.
            if (val == 1)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            }
            // Fallback order: a ready video ad, then a ready interstitial; otherwise the last
            // provider's interstitial is requested without a readiness check.
            if (Advertisement.IsReady())
            {
                Advertisement.Show("video");
            }
            else if(Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
            }
            else
            {
                Chartboost.showInterstitial(CBLocation.Default);
            }
        }
    }

    public void OnResume()
    {
        clickSound();
        Time.timeScale = 1;
        pausemenu.SetActive(false);
        // Level 3 returns to the slider canvas and level 8 to the touch canvas, replacing the RCC
        // canvas that OnPause showed.
        if (levelNo == 3)
        {
            RCCCanvas.GetComponent<Canvas>().enabled = false;
            sliderCanvas.GetComponent<Canvas>().enabled = true;
            TouchCanvas.GetComponent<Canvas>().enabled = false;
        }
        else if (levelNo == 8)
        {
            RCCCanvas.GetComponent<Canvas>().enabled = false;
            sliderCanvas.GetComponent<Canvas>().enabled = false;
            TouchCanvas.GetComponent<Canvas>().enabled = true;
        }
        else if (val == 1)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }
    }

    public void OnRestart()
    {
        clickSound();
        // Time must run before Invoke, because Invoke delays count in scaled time and would never
        // elapse at a time scale of 0.
        Time.timeScale = 1;

        if (levelNo == 3 || levelNo == 8)
        {
            print(levelNo);
        }
        else
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        loadPanel.SetActive(true);
        Invoke("Reload", 0.5f);
    }

    public void OnMenu()
    {
        clickSound();
        loadPanel.SetActive(true);
        Invoke("Home", 0.5f);
        Application.LoadLevel(1);
    }

    void clickSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        { GameObject.Find("Click").GetComponent<AudioSource>().Play(); }
    }

    void Reload()
    {
        Application.LoadLevel(2);
    }

    void Home()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Each press enters the mode that val selects, then advances val modulo 3. Starting from val
    /// 1, press one enables the accelerometer (val becomes 2), press two clears both flags (val 0),
    /// and press three enables the wheel (val 1). btn holds three indicators, and one is shown per
    /// mode.
    /// </summary>
    public void changeControl()
    {
        if (val == 0)
        {
            btn[0].SetActive(false);
            btn[1].SetActive(true);
            btn[2].SetActive(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        else if (val == 1)
        {
            btn[0].SetActive(false);
            btn[1].SetActive(false);
            btn[2].SetActive(true);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        }
        else
        {
            btn[0].SetActive(true);
            btn[1].SetActive(false);
            btn[2].SetActive(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        val++;
        if (val == 3)
        {
            val = 0;
        }

    }

}
