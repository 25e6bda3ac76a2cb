/*
 * Handles a placement level. Picking a tool button highlights it and moves a pointer to that
 * item's spot. Clicking a PlaceThing collider through lev8Camera then shows the matching item and
 * locks its button. After 12 placements, the object named LevelHandeller is told once that the
 * level is complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class level8Handelling : MonoBehaviour {
    public GameObject[] placethings;
    public GameObject[] placeBtnSelected;
    public GameObject[] placePos;
    public Button[] placeBtn;
    public GameObject PlacePointer, lev8Camera, BlackScreenCanvas, levelHandeller;
    int thingNo;
    Ray ray;
    RaycastHit hitObj;
    private bool hasToolSelected;
    private bool levelComplete;
    private int completeCounter;
    private float screenLerp;
    public Image LerpingImg;

	// Use this for initialization
	void Start () {
        BlackScreenCanvas.SetActive(false);
        completeCounter = 0;
        levelComplete = false;
        hasToolSelected = false;
		thingNo = 0;
        // placeBtnSelected and placeBtn use the same index, so they need at least as many entries
        // as placethings.
        for (int c = 0; c < placethings.Length; c++)
        {   placethings[c].SetActive(false);
            placeBtnSelected[c].SetActive(false);
            placeBtn[c].interactable = true;
        }
        PlacePointer.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            ray = lev8Camera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitObj))
            {
                // A click counts only after SelectedTool; clearing the flag limits each selection
                // to one placed item.
                if (hitObj.transform.gameObject.CompareTag("PlaceThing") && hasToolSelected)
                {
                    hasToolSelected = false; 
                    placethings[thingNo].SetActive(true);
                    placeBtn[thingNo].interactable = false;
                    PlacePointer.SetActive(false);
                    placeBtnSelected[thingNo].SetActive(false);
                    completeCounter = completeCounter +1;
                    if (completeCounter >= 12 && !levelComplete)
                    {
                        levelComplete = true; 
                        GameObject.Find("LevelHandeller").GetComponent<level_handelling>().levelComplete();
                    }
                }
            }
        }

	}

    /// <summary>
    /// tool indexes placethings, placeBtn, placeBtnSelected and placePos together; all highlights
    /// are cleared first so that only the chosen one shows.
    /// </summary>
    public void SelectedTool(int tool)
    {
        hasToolSelected = true;
        thingNo = tool;
        print(thingNo);
        for (int c = 0; c < placeBtnSelected.Length; c++)
        {
            placeBtnSelected[c].SetActive(false);
        }
        placeBtnSelected[tool].SetActive(true);
		PlacePointer.SetActive(true);
		PlacePointer.transform.position = placePos[tool].transform.position;
    }
}
