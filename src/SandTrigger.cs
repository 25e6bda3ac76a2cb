/*
 * Runs a load-and-dump loop driven by a lever slider. The lever counts as pulled while inside a
 * LiverPulled trigger with the slider at -75 or lower, and entering a SandPick trigger then loads
 * sand. Dropping inside a SandDrop trigger at the same slider threshold shows the next truck load
 * and advances a count shown out of 10. The tenth drop reports level completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandTrigger : MonoBehaviour {
    public GameObject[] SandPick;
    public GameObject[] truckSand;
    public GameObject LiverSand, levelHandeller;
    public Image SandPickedPercent;
    bool hasLiverSand;
    private int SandPickNo;
    public Slider LiverSlider;
    bool liverpulled;
    private float liverangle;
    private float screenLerp;
    private bool sandDropped;
    private bool startLerp;
	// Use this for initialization
	void Start () {
        SandPickNo = 0;
        // Starting as dropped lets the first pickup hide SandPick[0]; each later pile is hidden
        // only after the previous load was dropped.
        sandDropped = true;
        LiverSand.SetActive(false);
        hasLiverSand = false;
        liverpulled = false;
        SandPickedPercent.fillAmount = 0;
        for (int c = 0; c < truckSand.Length; c++)
        {
            truckSand[c].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.CompareTag("SandPick") && !hasLiverSand)
        {
            print("SandPicked");
            if (liverpulled)
            {
                hasLiverSand = true;
                // Clearing the flag means OnTriggerStay must set it again before another pickup
                // can happen.
                liverpulled = false;
                LiverSand.SetActive(true);
                if (sandDropped)
                {
                    sandDropped = false;
                    SandPick[SandPickNo].SetActive(false);
                }
            }
            
        }
    }
    void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.CompareTag("LiverPulled"))
        {
            if (LiverSlider.value <= -75)
            {
                liverpulled = true;
            }
        }

        if (other.gameObject.CompareTag("SandDrop"))
        {
            if (LiverSlider.value <= -75 && !sandDropped)
            {
                LiverSand.SetActive(false);
                sandDropped = true;
                hasLiverSand = false;
                print(sandDropped);
                // truckSand and SandPick need entries up to index 9; after the third drop the fill
                // reads 0.3.
                truckSand[SandPickNo].SetActive(true);
                SandPickNo = SandPickNo + 1;
                SandPickedPercent.fillAmount = SandPickNo / 10f;
                if (SandPickNo >= 10)
                {
                    levelHandeller.GetComponent<level_handelling>().levelComplete();    
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("LiverPulled"))
        {
            liverpulled = false;
        }
    }
}
