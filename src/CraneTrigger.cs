/*
 * Lets the player steer a crane and carry walls from pick spots to drop spots on levels 5 and 7.
 * Each frame the two sliders set the arm's local rotation. Trigger zones tagged WallPick and
 * Walldrop turn on one shared button and raise a flag, and the button calls DropWall, which either
 * picks up the next wall or places the held one and tells level_handelling through ObjectHitting.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneTrigger : MonoBehaviour {

    /// <summary>
    /// For each level, the pick, carried and placed arrays line up by index, so the same wall uses
    /// the same index in all three.
    /// </summary>
    public GameObject[] lev5pickWall, lev7pickWall, CraneWall5,CraneWall7, lev5dropWall, lev7dropWall, lev7dropWallPoints, pickTrigger;
    public GameObject craneliver, cranebody, dropWallBtn, lev5dropTrigger,levelHandeller;
    public Slider verSlider, horSlider;
    float horSliderVal, verSliderVal;
    bool hascraneWall, wallpick, walldrop;
    int wallCounter;
    int levelNo;


    void Start()
    {
        // Defaults to 1 when the key is missing; walls are set up only for 5 and 7.
        levelNo = PlayerPrefs.GetInt("SelectLevel", 1);
        lev5dropTrigger.SetActive(false);
        wallCounter = 0;
        hascraneWall = false;
        walldrop = false;
        wallpick = false;
        horSlider.value = 0;
        verSlider.value = 0;
        print(cranebody.transform.rotation.y);
        horSliderVal = horSlider.value;
        print(horSliderVal);
        verSliderVal = verSlider.value;
        // Vertical slider gives the x angle and horizontal gives the y angle, both in degrees.
        craneliver.transform.localRotation = Quaternion.Euler(verSliderVal, horSliderVal, 0);
        // No carried wall shows until one is picked.
        for (int i = 0; i < CraneWall5.Length; i++)
        {
            CraneWall5[i].SetActive(false);
        }
        for (int i = 0; i < CraneWall7.Length; i++)
        {
            CraneWall7[i].SetActive(false);
        }


        if (levelNo == 5)
        {
            for (int i = 0; i < lev5dropWall.Length; i++)
            {
                lev5dropWall[i].SetActive(false);
            }

            for (int i = 0; i < lev5pickWall.Length; i++)
            {
                lev5pickWall[i].SetActive(true);
            }
        }

        else if(levelNo == 7)
        {
            // lev7dropWallPoints is read with lev7dropWall's index, so it must be at least as
            // long.
            for (int i = 0; i < lev7dropWall.Length; i++)
            {
                lev7dropWall[i].SetActive(false);
                lev7dropWallPoints[i].SetActive(false);
            }

            for (int i = 0; i < lev7pickWall.Length; i++)
            {
                lev7pickWall[i].SetActive(true);
            }
        }
    }

    void Update()
    {
        horSliderVal = horSlider.value;
        verSliderVal = verSlider.value;
        craneliver.transform.localRotation = Quaternion.Euler(verSliderVal, horSliderVal, 0);
    }

    /// <summary>
    /// The pick zone offers the button only while nothing is held, and the drop zone only while a
    /// wall is held.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("WallPick"))
        {
            if (hascraneWall == false)
            {
                dropWallBtn.SetActive(true);
                wallpick = true;

            }
        }
        else if (other.gameObject.CompareTag("Walldrop") && hascraneWall == true)
        {
            dropWallBtn.SetActive(true);
            walldrop = true;
        }
    }

    /// <summary>
    /// Leaving either zone hides the button and clears its flag, whether or not a wall is held.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("WallPick"))
        {

            dropWallBtn.SetActive(false);
            wallpick = false;

        }
        else if (other.gameObject.CompareTag("Walldrop"))
        {
            dropWallBtn.SetActive(false);
            walldrop = false;

        }
    }

    /// <summary>
    /// Pick is checked first. Walls go in array order, and the same wallCounter index names a
    /// wall's pick, held and placed copies. The pick trigger stays off while carrying, so only one
    /// wall is held at a time; turned off, it sends no exit, so the pick clears its own flag.
    /// </summary>
    public void DropWall() 
    {
        dropWallBtn.SetActive(false);
        if (wallpick == true)
        {
            hascraneWall = true;
            wallpick = false;
            if(levelNo == 5)
            {
                lev5pickWall[wallCounter].SetActive(false);
                CraneWall5[wallCounter].SetActive(true);
                // Level 5 has one drop trigger turned on while carrying; level 7 instead shows the
                // drop point for the held wall.
                lev5dropTrigger.SetActive(true);
                pickTrigger[0].SetActive(false);
            }
            else if (levelNo == 7)
            {
                lev7pickWall[wallCounter].SetActive(false);
                CraneWall7[wallCounter].SetActive(true);
                pickTrigger[1].SetActive(false);
                lev7dropWallPoints[wallCounter].SetActive(true);
            }
        }
        else if (walldrop == true)
        {
            hascraneWall = false;
            if(levelNo == 5)
            {
                lev5dropWall[wallCounter].SetActive(true);
                CraneWall5[wallCounter].SetActive(false);
                // The counter moves only on a drop, so the next pick uses the next wall in each
                // array.
                wallCounter++;
                lev5dropTrigger.SetActive(false);
                pickTrigger[0].SetActive(true);
                levelHandeller.GetComponent<level_handelling>().ObjectHitting();
                
            }
            else if (levelNo == 7)
            {
                lev7dropWall[wallCounter].SetActive(true);
                CraneWall7[wallCounter].SetActive(false);
                lev7dropWallPoints[wallCounter].SetActive(false);
                pickTrigger[1].SetActive(true);
                wallCounter++;
                // Level 7 finds the handler by its object name LevelHandeller instead of using the
                // levelHandeller field.
                GameObject.Find("LevelHandeller").GetComponent<level_handelling>().ObjectHitting();
            }
            
        }
    }
}
