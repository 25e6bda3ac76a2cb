/*
 * Handles the ambulance's patient pickup and hospital drop. Touching a PatientPick trigger freezes
 * the body, hides driving UI and cameras, plays the pickup animation at the spot for level 9 or
 * 10, fades to black after 4 s and restores control 2 s later through EndPatientAnim. Touching
 * HospitalPoint freezes and restores in the same call, and because levelComplete is set first,
 * EndPatientAnim reports the level as complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatientPick : MonoBehaviour {
    public GameObject[] PatientPickPos;
    public GameObject RCCCanvas, MinimapCam, RCCCam, FinalPoint,BlackScreenCanvas,patientPickAnim,patientDrop;
    public GameObject levelHandeller;
    bool patientPick;
    bool levelComplete;
    float screenLerp;
    public Image LerpingImg;

    int levelNo;

    void Start()
    {
        levelComplete = false;
        patientPickAnim.SetActive(false);
        patientDrop.SetActive(false);
        FinalPoint.SetActive(false);
        screenLerp = 0;
        BlackScreenCanvas.SetActive(false);
        patientPick = false;
        levelNo = PlayerPrefs.GetInt("SelectLevel", 1);
    }

    void Update()
    {
        if (patientPick == true)
        {
            // Color.Lerp clamps its factor to 1, so the fade is fully black after 1 s of the 2 s
            // black screen.
            screenLerp +=Time.deltaTime;
            LerpingImg.color = Color.Lerp(new Color(0, 0, 0, 0), Color.black, screenLerp);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PatientPick"))
        {
            // A kinematic body is no longer moved by physics, so the vehicle holds still while the
            // animation plays.
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            FinalPoint.SetActive(true);
            // The trigger is turned off so the pickup cannot run twice.
            other.gameObject.SetActive(false);
            patientPickAnim.SetActive(true);
            MinimapCam.SetActive(false);
            RCCCanvas.GetComponent<Canvas>().enabled = false;
            RCCCam.SetActive(false);

            // Only levels 9 and 10 move the animation; any other level plays it where it already
            // stands.
            if (levelNo == 9)
            {
                patientPickAnim.transform.position = PatientPickPos[0].transform.position;
                patientPickAnim.transform.rotation = PatientPickPos[0].transform.rotation;
            }
            else if (levelNo == 10)
            {
                patientPickAnim.transform.position = PatientPickPos[1].transform.position;
                patientPickAnim.transform.rotation = PatientPickPos[1].transform.rotation;
            }

            Invoke("BlackScreen", 4f);
        }
        else if (other.gameObject.CompareTag("HospitalPoint"))
        {
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
           other.gameObject.SetActive(false);
            patientDrop.SetActive(true);
            MinimapCam.SetActive(false);
            RCCCanvas.GetComponent<Canvas>().enabled = false;
            RCCCam.SetActive(false);
            levelComplete = true;
            // Called at once here, so the drop object is hidden again in the same call.
            EndPatientAnim(); 
        }
    }

    void BlackScreen() 
    {
        BlackScreenCanvas.SetActive(true);
        patientPick = true;
        Invoke("EndPatientAnim", 2f);
    }
    public void EndPatientAnim()
    {
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        patientPickAnim.SetActive(false);
        patientDrop.SetActive(false);
        MinimapCam.SetActive(true);
        RCCCanvas.GetComponent<Canvas>().enabled = true;
        BlackScreenCanvas.SetActive(false);
        // Reset so the next fade starts fully transparent.
        screenLerp =0;
        LerpingImg.color = new Color(0, 0, 0, 0);
        patientPick = false;
        RCCCam.SetActive(true);

        // True only after the hospital drop, so the pickup path never ends the level.
        if(levelComplete == true)
        {
            levelHandeller.GetComponent<level_handelling>().levelComplete();
        }
    }
}
