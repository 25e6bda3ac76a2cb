/*
 * Picks the instruction for the level stored under SelectLevel and types it out one character at a
 * time. showString calls itself through Invoke every 0.075 s until the whole string shows, then
 * reveals the OK button; okbtn hides the panel and calls timeSet on level_handelling.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionPanel : MonoBehaviour {

    public Text instruction_text;
    string str, str2;
    int str_l;
    public GameObject ok_btn  ;
    
    public GameObject inst_panel, map,EasyTouchCanvas,carcanvas,bikecanvas;
    public GameObject sedancar,bike,levelHandeller;
   
    void Start()
    {
        ok_btn.SetActive(false);
        str_l = 0;

        // Defaults to 1; strings exist only for levels 1 to 10.
        int currntLevel = PlayerPrefs.GetInt("SelectLevel",1);
        if (currntLevel == 1)
        {
            str = "Take RoadRoller To Construction Place. Check the Map for Target Point";
        }
        else if (currntLevel == 2)
        {
            str = "Destroy All the things and trees in construction Zone";
        }
        else if (currntLevel == 3)
        {
            str = "Use Excavator and load sand in the truck";
        }
        else if (currntLevel == 4)
        {
            str = "Take the truck to construction place and unload the sand from truck. Check the map for target point ";
        }
        else if (currntLevel == 5)
        {
            str = "Use Crane to load the walls on truck";
        }
        else if (currntLevel == 6)
        {
            str = "Take the truck to construction place. Check the map for target point ";
        }
        else if (currntLevel == 7)
        {
            str = "Use Crane to unload the walls and construct the hospital";
        }
        else if (currntLevel == 8)
        {
            str = "Place hospital equipments on their place in hospital room ";
        }
        else if (currntLevel == 9)
        {
            str = "Use the ambulance and pick the patient and take him to hospital. Check the map for target point";
        }
        else if (currntLevel == 10)
        {
            str = "A patient is in serious condition. Use the ambulance and take him to hospital fast. Check the map for target point";
        }

        showString();
    
    }

    void Update()
    { 
        
    }

    /// <summary>
    /// Adds one character per call, so a 70-character string takes about 70 × 0.075 = 5.25 s of
    /// scaled time.
    /// </summary>
    void showString() 
    {
        if (str_l < str.Length)
        {
            str_l++;
            str2 = str.Substring(0, str_l);
            instruction_text.text = str2;
            Invoke("showString", 0.075f);
        }
        else 
        { 
            ok_btn.SetActive(true);
        }
    }
    /// <summary>
    /// The OK button appears only after the typing ends, so timeSet runs after the full text has
    /// shown.
    /// </summary>
    public void okbtn() 
    {
        inst_panel.SetActive(false);
        levelHandeller.GetComponent<level_handelling>().timeSet();
    }
}
