/*
 * Runs the car colour room for the vehicle stored under the VehicleSelection pref. Each colour
 * button writes its choice to the ColorSelection pref and previews it through ChangeCarColor;
 * colour 1 is free, while colours 2 to 5 stay locked until their ColorSelN pref is 1, which
 * unlockColor sets after taking the price from TotalCoins. SelectedColor changes only when an
 * owned colour is picked, while ColorSelection follows whatever is previewed. ColorSelSelect goes
 * ahead only on an owned colour: it shows the loading screen, plays an ad if one is ready and
 * loads scene index 2. backtoVeh_Room returns to colour 1 if the player leaves while previewing a
 * locked colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Color_Selection : MonoBehaviour {

    public GameObject Unlock, loading, coin_bar, coin_need, veh_Room, Color_Room,car_lock;
    /// <summary>
    /// Static, so every instance shares it; it holds the ColorSelection value read when the player
    /// confirms.
    /// </summary>
    public static int counter = 0;
    public GameObject Vehicle_RoomCanvas;
    public GameObject color_RoomBG, vehicle_RoomBG;
    public GameObject[] Color_Button_Shown;
    public GameObject[] Color_Shown_Car;

    /// <summary>
    /// colorNo is zero-based (0 to 4); Selected_Car_Type is the first Color_Shown_Car index for the
    /// current vehicle.
    /// </summary>
    int colorNo, Selected_Car_Type;
    int i_coin_val;
    float speed = 40f;

    int val = 1;
	// Use this for initialization
	void Start () {

        val = 0;
        // Opening the room always resets both colour prefs to 1, so any earlier choice is replaced
        // by the free colour.
        color1();
        coin_bar.SetActive(false);

        GameObject.Find("Coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }
	
	// Update is called once per frame
	void Update () 
    {
    
	}
    public void color1()
    {
        
        PlayerPrefs.SetInt("ColorSelection", 1);
        PlayerPrefs.SetInt("SelectedColor", 1);

        coin_need.SetActive(false);
        car_lock.SetActive(false);
        Unlock.SetActive(false);
        ChangeCarColor();

    }

    public void color2()
    {
        // The same prices are written again in unlockColor, so a change to one must be made in
        // both.
        i_coin_val = 1000;
        PlayerPrefs.SetInt("ColorSelection", 2);
        // The preview is shown even when the colour is locked, so the player sees it before
        // buying.
        ChangeCarColor();
        // A missing key reads as 0, which counts as locked.
        if (PlayerPrefs.GetInt("ColorSel2") == 0)
        {
            Unlock.SetActive(true);
            car_lock.SetActive(true);
            coin_need.SetActive(true);
            // unlockColor disables this text after a purchase, so it is turned back on before the
            // price is written.
            GameObject.Find("coin_value").GetComponent<Text>().enabled = true;
            GameObject.Find("coin_value").GetComponent<Text>().text = i_coin_val.ToString();
        }
        else
        {
            // Only an owned colour becomes the stored SelectedColor.
            PlayerPrefs.SetInt("SelectedColor", 2);
            coin_need.SetActive(false);
            car_lock.SetActive(false);
            Unlock.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as color2, with price 1500 and flag ColorSel3.
    /// </summary>
    public void color3()
    {
        i_coin_val = 1500; 
        PlayerPrefs.SetInt("ColorSelection", 3);
        ChangeCarColor();
        if (PlayerPrefs.GetInt("ColorSel3") == 0)
        {
            Unlock.SetActive(true);
            car_lock.SetActive(true);
            coin_need.SetActive(true);
            GameObject.Find("coin_value").GetComponent<Text>().enabled = true;
            GameObject.Find("coin_value").GetComponent<Text>().text = i_coin_val.ToString();
        }
        else
        {
            PlayerPrefs.SetInt("SelectedColor", 3);
            coin_need.SetActive(false);
            car_lock.SetActive(false);
            Unlock.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as color2, with price 2000 and flag ColorSel4.
    /// </summary>
    public void color4()
    {
        i_coin_val = 2000; 
        PlayerPrefs.SetInt("ColorSelection", 4);
        ChangeCarColor();
        if (PlayerPrefs.GetInt("ColorSel4") == 0)
        {
            Unlock.SetActive(true);
            car_lock.SetActive(true);
            coin_need.SetActive(true);
            GameObject.Find("coin_value").GetComponent<Text>().enabled = true;
            GameObject.Find("coin_value").GetComponent<Text>().text = i_coin_val.ToString();
        }
        else
        {
            PlayerPrefs.SetInt("SelectedColor", 4);
            coin_need.SetActive(false);
            car_lock.SetActive(false);
            Unlock.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as color2, with price 2500 and flag ColorSel5.
    /// </summary>
    public void color5()
    {
        i_coin_val = 2500;
        PlayerPrefs.SetInt("ColorSelection", 5);
        ChangeCarColor();
        if (PlayerPrefs.GetInt("ColorSel5") == 0)
        {
            Unlock.SetActive(true);
            car_lock.SetActive(true);
            coin_need.SetActive(true);
            GameObject.Find("coin_value").GetComponent<Text>().enabled = true;
            GameObject.Find("coin_value").GetComponent<Text>().text = i_coin_val.ToString();
        }
        else
        {
            PlayerPrefs.SetInt("SelectedColor", 5);
            coin_need.SetActive(false);
            car_lock.SetActive(false);
            Unlock.SetActive(false);
        }
    }

    /// <summary>
    /// Acts on the colour last previewed, not the last owned one; a locked colour shows the coin
    /// bar for 3 s instead of moving on, and a value outside 1 to 5 does nothing.
    /// </summary>
    public void ColorSelSelect() 
    {
        clickSound();
        counter = PlayerPrefs.GetInt("ColorSelection");

            if (counter == 1)
            {
                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
                Vehicle_RoomCanvas.GetComponent<Canvas>().enabled = false;
                loading.SetActive(true);
                // Invoke counts scaled time, so showAdd runs 0.1 s later only while the game is
                // not paused.
                Invoke("showAdd", 0.1f);
            }

            if (counter == 2)
            {
                if (PlayerPrefs.GetInt("ColorSel2") == 0)
                {
                    coin_bar.SetActive(true);
                    Invoke("remove_coinBar", 3f);
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
                    Vehicle_RoomCanvas.GetComponent<Canvas>().enabled = false;
                    loading.SetActive(true);
                    Invoke("showAdd", 0.1f);
                }
            }

            if (counter == 3)
            {
                if (PlayerPrefs.GetInt("ColorSel3") == 0)
                {
                    coin_bar.SetActive(true);
                    Invoke("remove_coinBar", 3f);
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
                    Vehicle_RoomCanvas.GetComponent<Canvas>().enabled = false;
                    loading.SetActive(true);
                    Invoke("showAdd", 0.1f);
                }
            }

            if (counter == 4)
            {
                if (PlayerPrefs.GetInt("ColorSel4") == 0)
                {
                    coin_bar.SetActive(true);
                    Invoke("remove_coinBar", 3f);
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
                    Vehicle_RoomCanvas.GetComponent<Canvas>().enabled = false;
                    loading.SetActive(true);
                    Invoke("showAdd", 0.1f);
                }
            }

            if (counter == 5)
            {
                if (PlayerPrefs.GetInt("ColorSel5") == 0)
                {
                    coin_bar.SetActive(true);
                    Invoke("remove_coinBar", 3f);
                }
                else
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
                    Vehicle_RoomCanvas.GetComponent<Canvas>().enabled = false;
                    loading.SetActive(true);
                    Invoke("showAdd", 0.1f);
                }
            }
		
    }

    /// <summary>
    /// Tries the Unity Ads video placement first and falls back to an AdMob interstitial; if
    /// neither is ready nothing shows, and the scene load is scheduled 1 s later in every case,
    /// without waiting for the ad to end.
    /// </summary>
    void showAdd()
    {
    	GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled = false; 
    	if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show("video");
		}
		else
		{
			if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
			}
		}
		
		Invoke("loadNext", 1f);
    }
    void loadNext()
    {
    	// Scene chosen by build index, not by name.
    	Application.LoadLevel(2);
    }

    /// <summary>
    /// Checks the coin total against the price of the previewed colour and, if there are enough,
    /// marks it owned, subtracts the price and saves the new total; for example 1800 coins buying
    /// colour 3 at 1500 leaves 300, while colour 4 at 2000 shows the coin bar for 2 s.
    /// SelectedColor is not written here.
    /// </summary>
    public void unlockColor() 
    {
        clickSound();
        val = PlayerPrefs.GetInt("ColorSelection");
        int score = PlayerPrefs.GetInt("TotalCoins");
        
        if (val == 1)
        {
            // Colour 1 costs 0, so any total that is not negative passes.
            if (score >= 0)
            {

                PlayerPrefs.SetInt("ColorSel1", 1);
                GameObject.Find("coin_value").GetComponent<Text>().enabled = false;
                coin_need.SetActive(false);
                car_lock.SetActive(false);
                score = score - 0;
                GameObject.Find("Coin_text").GetComponent<Text>().text = score.ToString();
                PlayerPrefs.SetInt("TotalCoins", score);
                Unlock.SetActive(false);

            }
            else
            {
                coin_bar.SetActive(true);
                Invoke("remove_coinBar", 2f);
            }
        }


        if (val == 2)
        {
            if (score >= 1000)
            {

                PlayerPrefs.SetInt("ColorSel2", 1);
                GameObject.Find("coin_value").GetComponent<Text>().enabled = false;
                coin_need.SetActive(false);
                car_lock.SetActive(false);
                score = score - 1000;
                GameObject.Find("Coin_text").GetComponent<Text>().text = score.ToString();
                PlayerPrefs.SetInt("TotalCoins", score);
                Unlock.SetActive(false);

            }
            else
            {
                coin_bar.SetActive(true);
                Invoke("remove_coinBar", 2f);
            }
        }
        else if (val == 3)
        {
            if (score >= 1500)
            {

                PlayerPrefs.SetInt("ColorSel3", 1);
                GameObject.Find("coin_value").GetComponent<Text>().enabled = false;
                coin_need.SetActive(false);
                car_lock.SetActive(false);
                score = score - 1500;
                GameObject.Find("Coin_text").GetComponent<Text>().text = score.ToString();
                PlayerPrefs.SetInt("TotalCoins", score);
                Unlock.SetActive(false);

            }
            else
            {
                coin_bar.SetActive(true);
                Invoke("remove_coinBar", 2f);
            }
        }

        else if (val == 4)
        {
            if (score >= 2000)
            {

                PlayerPrefs.SetInt("ColorSel4", 1);
                GameObject.Find("coin_value").GetComponent<Text>().enabled = false;
                coin_need.SetActive(false);
                car_lock.SetActive(false);
                score = score - 2000;
                GameObject.Find("Coin_text").GetComponent<Text>().text = score.ToString();
                PlayerPrefs.SetInt("TotalCoins", score);
                Unlock.SetActive(false);

            }
            else
            {
                coin_bar.SetActive(true);
                Invoke("remove_coinBar", 2f);
            }
        }

        else if (val == 5)
        {
            if (score >= 2500)
            {

                PlayerPrefs.SetInt("ColorSel5", 1);
                GameObject.Find("coin_value").GetComponent<Text>().enabled = false;
                coin_need.SetActive(false);
                car_lock.SetActive(false);
                score = score - 2500;
                GameObject.Find("Coin_text").GetComponent<Text>().text = score.ToString();
                PlayerPrefs.SetInt("TotalCoins", score);
                Unlock.SetActive(false);

            }
            else
            {
                coin_bar.SetActive(true);
                Invoke("remove_coinBar", 2f);
            }
        }
        
      
    }

    /// <summary>
    /// Each failed attempt schedules its own call, so several pending calls just hide the bar
    /// again.
    /// </summary>
    void remove_coinBar() 
    {
        coin_bar.SetActive(false);
    }


    /// <summary>
    /// Plays only when the Sound pref is 1, and needs an active object named click.
    /// </summary>
    void clickSound() 
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }
    }


    /// <summary>
    /// Color_Shown_Car holds five colour variants per vehicle in a row; for example vehicle 2 with
    /// colour 4 gives base 10 and colorNo 3, hides indices 10 to 14 and shows 13. ColorSelection
    /// must be 1 to 5, and the array must reach index VehicleSelection×5+4.
    /// </summary>
    void ChangeCarColor() 
    {
        
        colorNo = PlayerPrefs.GetInt("ColorSelection") - 1;
        Selected_Car_Type = (PlayerPrefs.GetInt("VehicleSelection")) * 5;
        
        int limit = Selected_Car_Type + 5;
        for (int i = 0; i < 5; i++) 
        {
            Color_Button_Shown[i].SetActive(false);
        }
        
        Color_Button_Shown[colorNo].SetActive(true);

        for (int i = Selected_Car_Type; i < limit; i++) 
        {
            Color_Shown_Car[i].SetActive(false);
        }
        
        Color_Shown_Car[(Selected_Car_Type + colorNo)].SetActive(true);
    }
   
    /// <summary>
    /// Disabling the component stops only its Unity callbacks; its public methods can still be
    /// called from buttons.
    /// </summary>
    public void backtoVeh_Room() 
    {

        this.gameObject.GetComponent<Color_Selection>().enabled = false;
        color_RoomBG.SetActive(false);
        vehicle_RoomBG.SetActive(true);
        veh_Room.SetActive(true);
        Color_Room.SetActive(false);

        // colorNo comes from the last preview, so leaving on a colour whose flag is 0 resets the
        // choice to colour 1.
        if (colorNo == 0 && (PlayerPrefs.GetInt("ColorSel1")) == 0)
            color1();
        else if (colorNo == 1 && (PlayerPrefs.GetInt("ColorSel2")) == 0)
            color1();
        else if (colorNo == 2 && (PlayerPrefs.GetInt("ColorSel3")) == 0)
            color1();
        else if (colorNo == 3 && (PlayerPrefs.GetInt("ColorSel4")) == 0)
            color1();
        else if (colorNo == 4 && (PlayerPrefs.GetInt("ColorSel5")) == 0)
            color1();
    }
}
