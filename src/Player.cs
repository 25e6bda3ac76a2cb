/*
 * Tracks the player vehicle inside level triggers. While the vehicle is in a TruckPoint area the
 * sand-fall button is shown. Staying in a CheckPoint area fills the ParkFill image until the level
 * is reported complete. Leaving a CheckPoint resets the fill, so the stay must be continuous.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    public GameObject sandFallBtn;
    public GameObject levelHandeller;
    private float stayCount;
    private bool IsCollide, callLevelHandeller;
    private int selectedVehicle;

    /// <summary>
    /// Shared by all instances and reset to 0 whenever a Player starts.
    /// </summary>
    public static int objectHit;


    void Start()
    {
        callLevelHandeller = false;
        objectHit = 0;
        IsCollide = false;
        stayCount = 0;
        sandFallBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TruckPoint"){
            sandFallBtn.SetActive(true);
        }
    }


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint")
        {
                // One step per trigger-stay callback, so 150 callbacks fill the bar; after 75 of
                // them the fill is 0.5.
                stayCount += 1f;
                GameObject.Find("ParkFill").GetComponent<Image>().fillAmount = stayCount / 150;
                print(stayCount);
                if (stayCount >= 150)
                {
                    GameObject.Find("ParkFill").GetComponent<Image>().enabled = false;
                    GameObject.Find("ParkFill").GetComponent<Image>().fillAmount = 0;
                    
                        if ((other.gameObject.tag == "CheckPoint")) {
                            // The flag lets levelComplete run once even though stays continue past
                            // the threshold; the checkpoint is also disabled and the vehicle's X
                            // and Y positions are frozen.
                            if (!callLevelHandeller) {
                            callLevelHandeller = true;
                            other.gameObject.SetActive(false);
                            GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
                                levelHandeller.GetComponent<level_handelling>().levelComplete();
                            }
                        }
                }
            
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint") {
            stayCount = 0;
            GameObject.Find("ParkFill").GetComponent<Image>().fillAmount = stayCount;
        }
         else if (other.gameObject.tag == "TruckPoint"){
            sandFallBtn.SetActive(false);
        }
    }

    void DestroyObject()
    {
    }

}
