/*
 * Runs one gameplay scene. Awake reads the chosen level and the sound setting from PlayerPrefs,
 * shows that level's root object, places the matching vehicle and sets the follow camera, and
 * Update counts the level timer down onto three clock labels. UI buttons and game triggers then
 * call in: timeSet starts play with the level's real time limit, ObjectHitting, levelComplete or
 * sandBtn end the level, and rewardedTime or videoFail answer the time-up panel. Completion always
 * reaches BlackScreen, which fades lerpingImg to black and loads scene 3 after 1.5 seconds. The
 * static IsComplete and i_hit are reset in Awake, so each scene load starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class level_handelling : MonoBehaviour
{

    /// <summary>
    /// Level roots indexed by level number minus one; Awake activates only level[i_level - 1] after
    /// hiding them all.
    /// </summary>
    public GameObject[] level;
    /// <summary>
    /// Vehicles picked by level in Awake: levels 1 and 2 use index 0, 3 uses 1, 4 and 6 use 2, 5
    /// and 7 use 3, 8 uses 4, and 9 and 10 use 5.
    /// </summary>
    public GameObject[] PlayerVehicle;
    public GameObject sandbtn;
    public GameObject dropwallbtn;
    public GameObject CraneHorSlider;
    public GameObject CraneVerSlider;
    public GameObject BlackScreenCanvas;
    public GameObject mainCamera;
    public GameObject RCCTime;
    public GameObject ExacTime;
    public GameObject EtcTime;
    public GameObject watchVidPanel;
    public GameObject activateCanvas;
    public GameObject MainCameraFocus;
    public GameObject TotalObjHit;
    public GameObject TimeUp;
    public GameObject LevelEndScene;
    public GameObject SliderCanvas;
    public GameObject touchCanvas;
    public GameObject excavatorCamera;
    public GameObject minimapCam;
    public GameObject truckSand;
    public GameObject truckWall;
    /// <summary>
    /// Spawn points where level N uses vehicle_pos[N - 1], except level 3, which leaves its vehicle
    /// where the scene placed it.
    /// </summary>
    public GameObject[] vehicle_pos;
    public Animator sandAnim;
    public Material[] allAvailableMaterial;
    public Material[] selectedCarMaterials;
    GameObject PlayerBody;
    /// <summary>
    /// Whole seconds left when the level is complete, saved under TotalTime.
    /// </summary>
    private int TimeLeft;
    /// <summary>
    /// Remaining seconds. Awake sets a first value, timeSet replaces it when play starts, and
    /// Update subtracts frame time while it is zero or more.
    /// </summary>
    float time;
    int min, sec;
    int selected_Car, selected_Color;
    public static bool IsComplete;
    /// <summary>
    /// Count of objects hit in this run, compared with Total_Hit in ObjectHitting.
    /// </summary>
    public static int i_hit = 0;
    /// <summary>
    /// Hits needed to finish: 2 by default, then 12, 6 or 13 for levels 2, 5 and 7.
    /// </summary>
    int Total_Hit;
    int i_level = 1;
    /// <summary>
    /// Seconds since the fade started; Color.Lerp clamps it at 1.
    /// </summary>
    float screenLerp;
    /// <summary>
    /// StartLerp switches the fade on in Update; BlackScreen sets it and levelEnd clears it.
    /// </summary>
    bool ObjHitLevel, StartLerp;
    public Image lerpingImg;
    
    void Awake()
    {

        StartLerp = false;
        Total_Hit = 2;
        screenLerp = 0;
        BlackScreenCanvas.SetActive(false);
        SliderCanvas.GetComponent<Canvas>().enabled = false;
        touchCanvas.GetComponent<Canvas>().enabled = false;
        excavatorCamera.SetActive(false);
        dropwallbtn.SetActive(false);
        sandbtn.SetActive(false);
        CraneHorSlider.SetActive(false);
        CraneVerSlider.SetActive(false);
        sandAnim.SetBool("FallSand", false);
        minimapCam.SetActive(true);
        truckSand.SetActive(false);
        truckWall.SetActive(false);
        TimeUp.SetActive(false);
        i_hit = 0;
        ObjHitLevel = false;
        IsComplete = false;

        // A missing Sound key reads as 0, so it also mutes the background source.
        if (PlayerPrefs.GetInt("Sound")==0)
        {
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 1f;
        }

        TotalObjHit.SetActive(false);
        LevelEndScene.SetActive(false);
        for (int c = 0; c < level.Length; c++)
        {
            level[c].SetActive(false);
        }
        selected_Car = PlayerPrefs.GetInt("VehicleSelection");
        selected_Color = PlayerPrefs.GetInt("ColorSelection", 2);
  
        // Written by the level selection screen before this scene loads; defaults to 1.
        i_level = PlayerPrefs.GetInt("SelectLevel", 1);
        for (int i = 0; i < PlayerVehicle.Length; i++)
        {
            PlayerVehicle[i].SetActive(false);
        }
        // Level 5, for example, shows level[4].
        level[i_level - 1].SetActive(true);
        if (i_level == 1)
        {
            // Temporary limit; timeSet replaces it when play starts, and Update already counts it
            // down until then.
            time = 210;
            PlayerVehicle[0].SetActive(true);
            PlayerVehicle[0].transform.position = vehicle_pos[0].transform.position;
            PlayerVehicle[0].transform.rotation = vehicle_pos[0].transform.rotation;
            // Car levels use a close camera; the crane levels 5 and 7 pull it out to distance 18
            // and height 10.
            mainCamera.GetComponent<RCCCarCamera>().distance = 12;
            mainCamera.GetComponent<RCCCarCamera>().height = 4;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1f;
        }
        else if (i_level == 2)
        {
            time = 210;
            Total_Hit = 12;
            PlayerVehicle[0].SetActive(true);
            PlayerVehicle[0].transform.position = vehicle_pos[1].transform.position;
            PlayerVehicle[0].transform.rotation = vehicle_pos[1].transform.rotation;
            mainCamera.GetComponent<RCCCarCamera>().distance = 12;
            mainCamera.GetComponent<RCCCarCamera>().height = 4;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1f;
            TotalObjHit.SetActive(true);
            // Shows hits so far and the target padded to two digits, so 12 shows as 12 and 6 as
            // 06.
            GameObject.Find("Obj_Hit").GetComponent<Text>().text = i_hit.ToString();
            GameObject.Find("TotalHit").GetComponent<Text>().text = Total_Hit.ToString("00");
            minimapCam.SetActive(true);

        }
        else if (i_level == 3)
        {
            time = 210;
            PlayerVehicle[1].SetActive(true);
            // Level 3 turns to the excavator camera and sliders that timeSet enables, so the
            // minimap goes off and the vehicle keeps its scene position.
            minimapCam.SetActive(false);
   

        }
        else if (i_level == 4)
        {
            time = 210;
            PlayerVehicle[2].SetActive(true);
            PlayerVehicle[2].transform.position = vehicle_pos[3].transform.position;
            PlayerVehicle[2].transform.rotation = vehicle_pos[3].transform.rotation;
            // Levels 4 and 6 use the same vehicle with a different load: sand for 4 and wall for
            // 6.
            truckSand.SetActive(true);
            truckWall.SetActive(false);

        }
        else if (i_level == 5)
        {
            time = 150;
            Total_Hit = 6;
            PlayerVehicle[3].SetActive(true);
            PlayerVehicle[3].transform.position = vehicle_pos[4].transform.position;
            PlayerVehicle[3].transform.rotation = vehicle_pos[4].transform.rotation;
            mainCamera.GetComponent<RCCCarCamera>().distance = 18;
            mainCamera.GetComponent<RCCCarCamera>().height = 10;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1.5f;
            CraneHorSlider.SetActive(true);
            CraneVerSlider.SetActive(true);
            TotalObjHit.SetActive(true);
            GameObject.Find("Obj_Hit").GetComponent<Text>().text = i_hit.ToString();
            GameObject.Find("TotalHit").GetComponent<Text>().text = Total_Hit.ToString("00");


        }
        else if (i_level == 6)
        {
            time = 210;
            PlayerVehicle[2].SetActive(true);
            PlayerVehicle[2].transform.position = vehicle_pos[5].transform.position;
            PlayerVehicle[2].transform.rotation = vehicle_pos[5].transform.rotation;
            truckSand.SetActive(false);
            truckWall.SetActive(true);
  

        }
        else if (i_level == 7)
        {
            time = 600;
            Total_Hit = 13;
            PlayerVehicle[3].SetActive(true);
            PlayerVehicle[3].transform.position = vehicle_pos[6].transform.position;
            PlayerVehicle[3].transform.rotation = vehicle_pos[6].transform.rotation;
            mainCamera.GetComponent<RCCCarCamera>().distance = 18;
            mainCamera.GetComponent<RCCCarCamera>().height = 10;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1.5f;
            CraneHorSlider.SetActive(true);
            CraneVerSlider.SetActive(true);
            TotalObjHit.SetActive(true);
            GameObject.Find("Obj_Hit").GetComponent<Text>().text = i_hit.ToString();
            GameObject.Find("TotalHit").GetComponent<Text>().text = Total_Hit.ToString("00");

        }
        else if (i_level == 8)
        {
            time = 240;
            PlayerVehicle[4].SetActive(true);
            PlayerVehicle[4].transform.position = vehicle_pos[7].transform.position;
            PlayerVehicle[4].transform.rotation = vehicle_pos[7].transform.rotation;
 
  

        }
        else if (i_level == 9)
        {
            time = 210;
            PlayerVehicle[5].SetActive(true);
            PlayerVehicle[5].transform.position = vehicle_pos[8].transform.position;
            PlayerVehicle[5].transform.rotation = vehicle_pos[8].transform.rotation;
            mainCamera.GetComponent<RCCCarCamera>().distance = 11;
            mainCamera.GetComponent<RCCCarCamera>().height = 5;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1.5f;
            // The vehicle's own audio plays only when Sound is exactly 1.
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                PlayerVehicle[5].GetComponent<AudioSource>().Play();
            }
  

        }
        else if (i_level == 10)
        {
            time = 240;
            PlayerVehicle[5].SetActive(true);
            PlayerVehicle[5].transform.position = vehicle_pos[9].transform.position;
            PlayerVehicle[5].transform.rotation = vehicle_pos[9].transform.rotation;
            mainCamera.GetComponent<RCCCarCamera>().distance = 11;
            mainCamera.GetComponent<RCCCarCamera>().height = 5;
            mainCamera.GetComponent<RCCCarCamera>().heightOffset = 1.5f;
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                PlayerVehicle[5].GetComponent<AudioSource>().Play();
            }
        } 
        // Level 8 has no focus camera. Every other level aims it at the Player-tagged object and
        // makes that body kinematic, so it stays still until timeSet releases it.
        if (i_level == 8)
        {
            MainCameraFocus.SetActive(false);
        }
        else
        {
            MainCameraFocus.GetComponent<RCCCarCamera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
            
        }
        
     
    }

    void Update()
    {
        // Fades lerpingImg from clear to black over one second. Once the factor passes 1 the image
        // stays opaque.
        if (StartLerp)
        {
            screenLerp += Time.deltaTime;
            lerpingImg.color = Color.Lerp(new Color (0,0,0,0), Color.black,screenLerp);
        }
            
            
        // Once time drops below zero, timeUp runs once, while its panel is not up and the level is
        // not complete; rewardedTime adds time back and hides it, so a later time-up pauses again.
        if (time >= 0)
        {
             time -= Time.deltaTime;
             // For example, 135.7 seconds is cast to 135, giving min 2 and sec 15, shown as 02 :
             // 15.
             min =(int) time/60;
             sec = (int) time%60;
            if (!IsComplete)
            {
                
                RCCTime.GetComponent<Text>().text = min.ToString("00") + " : " + sec.ToString("00");
                ExacTime.GetComponent<Text>().text = min.ToString("00") + " : " + sec.ToString("00");
                EtcTime.GetComponent<Text>().text = min.ToString("00") + " : " + sec.ToString("00");
            }

            // After completion the clock labels freeze but time keeps falling, and the remaining
            // whole seconds are saved every frame.
            if (IsComplete)
            {
                TimeLeft = (int)time;
                PlayerPrefs.SetInt("TotalTime", TimeLeft);
            }
           
        }
        else if (!TimeUp.activeSelf && !IsComplete)
        {
            timeUp();
        }
    }

    /// <summary>
    /// Starts play: frees the vehicle, turns on steering-wheel control when PlayUI.val is 1, and
    /// sets the level's real limit. For most levels this differs from the Awake value; level 5 goes
    /// from 150 to 300 seconds.
    /// </summary>
    public void timeSet()
    {
        if (i_level != 8)
        {
            
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;

        }
        
        // Levels 3 and 8 are skipped here because they use the slider and touch canvases enabled
        // below.
        if (GetComponent<PlayUI>().val == 1 && i_level != 3 && i_level!= 8)
        {
         GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }
        if (i_level == 1)
        {
            time = 210;
        }

        else if (i_level == 2)
        {
            time = 210;
        }
        else if (i_level == 3)
        {
            // Level 3 replaces the main controls and focus camera with the slider canvas and
            // excavator camera.
            time = 150;
            SliderCanvas.GetComponent<Canvas>().enabled = true;
            activateCanvas.GetComponent<Canvas>().enabled = false;
            MainCameraFocus.SetActive(false);
            excavatorCamera.SetActive(true);
        }
        else if (i_level == 4)
        {
            time = 180;
        }
        else if (i_level == 5)
        {
            time = 300;
        }
        else if (i_level == 6)
        {
            time = 150;
        }
        else if (i_level == 7)
        {
            time = 660;
        }
        else if (i_level == 8)
        {
            // Level 8 replaces the main controls with the touch canvas and drops the minimap.
            time = 120;
            touchCanvas.GetComponent<Canvas>().enabled = true;
            activateCanvas.GetComponent<Canvas>().enabled = false;
            minimapCam.SetActive(false);
        }
        else if (i_level == 9)
        {
            time = 180;
        }
        else if (i_level == 10)
        {
            time = 210;
        }

    }

    /// <summary>
    /// Pauses by setting timeScale to 0. Time.deltaTime then stays 0 and the countdown halts, with
    /// all control canvases hidden behind the time-up panel.
    /// </summary>
    void timeUp()
    {
        Time.timeScale = 0;
        TimeUp.SetActive(true);
        activateCanvas.GetComponent<Canvas>().enabled = false;
        SliderCanvas.GetComponent<Canvas>().enabled = false;
        touchCanvas.GetComponent<Canvas>().enabled = false;

    }

    /// <summary>
    /// Levels 8 and above go straight to the fade and skip the end scene; earlier levels run
    /// levelEndAnim first. sandBtn also reaches this through Invoke.
    /// </summary>
    public void levelComplete()
    {
        IsComplete = true;
        if (i_level >= 8)
        {
            Invoke("BlackScreen", 0.5f);
        }
        else
        {
            levelEndAnim();
        }
        
    }

    public void ObjectHitting()
    {
       
        i_hit++;
        GameObject.Find("Obj_Hit").GetComponent<Text>().text = i_hit.ToString();

        // Reaching the target ends the level; on level 5, for example, that is the 6th hit.
        if (i_hit >= Total_Hit)
        {
            IsComplete = true;
            levelEndAnim();
        }
    }

    /// <summary>
    /// Makes the Player vehicle kinematic and moves LevelEndScene to its position and rotation. It
    /// also hides the focus camera, excavator camera and sliders, then starts the fade 0.5 seconds
    /// later.
    /// </summary>
    public void levelEndAnim()
    {

        MainCameraFocus.SetActive(false);
        LevelEndScene.SetActive(true);
        excavatorCamera.SetActive(false);
        SliderCanvas.GetComponent<Canvas>().enabled = false;
       
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        LevelEndScene.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        LevelEndScene.transform.rotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
        // Only levels where timeSet could enable steering-wheel control turn it off here.
        if (i_level != 3 && i_level != 8)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }
        Invoke("BlackScreen", 0.5f);
    }

    /// <summary>
    /// Resets timeScale to 1 first so the Invoke delay and the fade's deltaTime advance even after
    /// a time-up pause. It then loads the next scene 1.5 seconds later, when the image is already
    /// opaque.
    /// </summary>
    public void BlackScreen()
    {
        Time.timeScale = 1;
        watchVidPanel.SetActive(false);
        BlackScreenCanvas.SetActive(true);
        activateCanvas.GetComponent<Canvas>().enabled = false;
        SliderCanvas.GetComponent<Canvas>().enabled = false;
        touchCanvas.GetComponent<Canvas>().enabled = false;
        StartLerp = true;
        print("Called");
        Invoke("levelEnd", 1.5f);
    }

    /// <summary>
    /// Adds 10 seconds, or 30 on levels 5 and 7, then hides the panel, resumes time and brings back
    /// that level's control canvas. For example, a time of -0.02 on level 5 becomes 29.98, and
    /// Update counts down again.
    /// </summary>
    public void rewardedTime()
    {
        if (i_level==5|| i_level == 7)
        {
            time += 20;
        }
        time += 10;
        TimeUp.SetActive(false);
        
        Time.timeScale = 1;
        if (i_level == 3)
        {
            activateCanvas.GetComponent<Canvas>().enabled = false;
            SliderCanvas.GetComponent<Canvas>().enabled = true;
            touchCanvas.GetComponent<Canvas>().enabled = false;

        }
        else if (i_level == 8)
        {
            activateCanvas.GetComponent<Canvas>().enabled = false;
            SliderCanvas.GetComponent<Canvas>().enabled = false;
            touchCanvas.GetComponent<Canvas>().enabled = true;
        }
        else
        {
            activateCanvas.GetComponent<Canvas>().enabled = true;
            SliderCanvas.GetComponent<Canvas>().enabled = false;
            touchCanvas.GetComponent<Canvas>().enabled = false;

        }
    }

    public void videoFail()
    {
        // timeScale must be 1 again or the Invoke delay would never elapse.
        Time.timeScale = 1;
        Invoke("levelEnd", 1f);
    }

    /// <summary>
    /// Loads build scene 3; the fade fields are still reset within this call.
    /// </summary>
    public void levelEnd()
    {
        
        Application.LoadLevel(3);
        StartLerp = false;
        screenLerp = 0;
    }

    /// <summary>
    /// Starts the sand fall animation and completes the level 1.5 seconds later so the animation
    /// can play.
    /// </summary>
    public void sandBtn()
    {
        sandAnim.SetBool("FallSand", true);
        Invoke("levelComplete", 1.5f);

    }



}
