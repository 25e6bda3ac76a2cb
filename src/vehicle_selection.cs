/*
 * Runs the vehicle picker screen: arrow buttons step an index through the vehicle models, and
 * PlayerPrefs hold the selected index, the coin balance and a per-vehicle purchase flag. Each step
 * shows one model and shows either the lock and price or the paint button, based on that flag.
 * unlock spends coins to set the flag. VehicleSelSelect starts the level for an owned vehicle
 * through a timed chain: showAdd tries a video or interstitial ad, then loadNext loads scene 2.
 * press_left, press_right and unlock all read and write the same "VehicleSelection" key, so
 * whatever that key holds decides which vehicle a purchase or selection applies to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class vehicle_selection : MonoBehaviour {

	/// <summary>
	/// backToLevel deactivates veh_Sel and activates lev_Sel.
	/// </summary>
	public GameObject veh_Sel;
	public GameObject lev_Sel;

	/// <summary>
	/// Indexed directly by val, so the element order must match the price table and the
	/// "VehicleSel1".."VehicleSel5" keys (element n uses key n+1). Only one element is active at a
	/// time.
	/// </summary>
	public GameObject[] vehicle;
	/// <summary>
	/// Index of the vehicle now on screen. It is written to PlayerPrefs "VehicleSelection" after
	/// every step, and unlock reads it back from there.
	/// </summary>
	private int val;
	/// <summary>
	/// Static copy of the selected index, set from PlayerPrefs each time VehicleSelSelect runs.
	/// </summary>
	public static int counter=0;
	
	public GameObject left;
	public GameObject right;
	public GameObject Unlock;
	public GameObject videoPannel;
	public GameObject loading;
	
	public GameObject coin_bar;
	
	public GameObject coin_need;
	/// <summary>
	/// Price of the vehicle on screen, shown in the "coin_value" text: 1000, 1000, 3000, 5000 and
	/// 10000 for indices 0 to 4.
	/// </summary>
	private int i_coin_val;

	public GameObject veh_Room;
	public GameObject Color_Room;

	public GameObject car_lock;
	private Color_Selection select1stColor;

	public GameObject Vehicle_RoomCanvas;
	
	public GameObject colorRoomScript;

	public GameObject paintButton;

	public GameObject color_RoomBG;
	public GameObject Vehicle_RoomBG;

	private float speed=40f;

	/// <summary>
	/// Runs before Start. It hides the vehicle room canvas and begins in the vehicle room, with its
	/// background on and the colour room hidden.
	/// </summary>
	private void Awake()
	{
		Vehicle_RoomCanvas.GetComponent<Canvas> ().enabled = false;
		veh_Room.SetActive (true);
		Color_Room.SetActive (false);

		color_RoomBG.SetActive (false);
		Vehicle_RoomBG.SetActive (true);
	}

	// Use this for initialization
	void Start () {
	
		// Always starts on vehicle 0 and stores that index, whatever was selected before.
		val = 0;

		// Initialises the ad plugin and preloads an interstitial so that showAdd can find one
		// ready later.
		admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
		admob.Admob.Instance().loadInterstitial();

		PlayerPrefs.SetInt ("VehicleSelection", val);
		Unlock.SetActive (false);
		car_lock.SetActive (false);
		coin_bar.SetActive (false);

		vehicle [0].SetActive (true);

		// Shows the saved coin balance; a missing "TotalCoins" key reads as 0.
		GameObject.Find ("Coin_text").GetComponent<Text> ().text  = PlayerPrefs.GetInt ("TotalCoins").ToString();

		coin_need.SetActive (false);

		paintButton.SetActive (true);

		// Index 0 is the lowest, so the button that steps down starts disabled.
		right.GetComponent<Button> ().interactable = false;

	}
	
	// Update is called once per frame
	void Update () {

	}



	/// <summary>
	/// Despite its name, this steps to the next vehicle (val + 1). It redraws the models, then
	/// shows the lock, price and Unlock button or the paint button for the new index.
	/// </summary>
	public void press_left()
	{
		clickSound ();

		right.GetComponent<Button> ().interactable = true;
		//vehicle is a array of objects ..remember they all should be in order
		if (val < 5) {
			// The guard allows 5, but the left button is disabled once val reaches 4, so through
			// the UI val stays in 0..4.
			val++;
		}
		// Saved at once so unlock and VehicleSelSelect act on the vehicle now shown.
		PlayerPrefs.SetInt ("VehicleSelection", val);

		//in this a 'for' loop used to deactivate all objects in vehicle array
		for (int c=0; c<vehicle.Length; c++) {
			vehicle[c].SetActive (false);
		}

		//and this actives gameobject according to val it,where val is a 'integer' to determine the array 
		//as a example,if val=1 ..then it will show the object in the second position of array
		vehicle[val].SetActive (true);
		// Each branch sets the price and checks the purchase flag for that index. GetInt returns 0
		// for a key never written, so a vehicle never bought shows as locked.
		if (val == 0) {
			i_coin_val=1000;
			if(PlayerPrefs.GetInt("VehicleSel1")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				paintButton.SetActive (false);
				
				//coin icon car lock
				coin_need.SetActive (true);
				// Looked up by name on each call. GameObject.Find only returns active objects, so
				// "coin_value" must be active in the hierarchy here.
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 1) {
			i_coin_val=1000;
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 2) {

			i_coin_val=3000;
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 3) {
			i_coin_val=5000;
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 4) {
			i_coin_val=10000;
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}

		//-------limit----------
		if (val > 0) {
			// Once val is above 0 there is a lower vehicle to go back to, so the right button is
			// re-enabled.
			right.GetComponent<Button>().interactable=true;
		}
		//-----arrow method-----------
		if (val >= 4) {
				// Index 4 is the last priced vehicle, so stepping up stops there.
				left.GetComponent<Button>().interactable=false;
		}
		
	}



	/// <summary>
	/// Steps back one vehicle (val - 1) and sets the lock and price display the same way press_left
	/// does. It stops at 0.
	/// </summary>
	public void press_right()
	{
		left.GetComponent<Button> ().interactable = true;

		clickSound ();

		// If val is already 0 it stays 0, and vehicle 0 is redrawn.
		if (val > 0) {
			val--;
		}
		PlayerPrefs.SetInt ("VehicleSelection", val);
		//in this a 'for' loop used to deactivate all objects in vehicle array
		for (int c=0; c<vehicle.Length; c++) {
			vehicle[c].SetActive (false);
		}
		vehicle[val].SetActive (true);
		if (val == 0) {
			i_coin_val=1000;
			if(PlayerPrefs.GetInt("VehicleSel1")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 1) {
			i_coin_val=1000;
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 2) {
			i_coin_val=3000;
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 3) {
			i_coin_val=5000;
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}
		else if (val == 4) {
			i_coin_val=10000;
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				Unlock.SetActive (true);
				
				car_lock.SetActive (true);
				
				
				//coin icon car lock
				coin_need.SetActive (true);
				paintButton.SetActive (false);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString();
			}
			else
			{
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				Unlock.SetActive (false);
				paintButton.SetActive (true);
			}
		}

		//------code limit--------

		if (val < 4) {
			// Below the top index there is always a higher vehicle, so the left button is
			// re-enabled.
			left.GetComponent<Button>().interactable=true;
		}
		//------code limit--------
		
		if (val == 0) {
			// Runs after the val == 0 branch above and overrides it. The first vehicle always
			// shows as unlocked with the paint button, matching Start and VehicleSelSelect, which
			// never check "VehicleSel1".
			Unlock.SetActive (false);
			
			
			car_lock.SetActive (false);
			
			//coin icon car lock
			coin_need.SetActive (false);
			paintButton.SetActive (true);
			
			// Disables stepping below index 0.
			right.GetComponent<Button>().interactable=false;
		}
	}

	/// <summary>
	/// Starts the level with the stored vehicle when it is owned. A locked vehicle instead shows
	/// the coin bar for 3 seconds.
	/// </summary>
	public void VehicleSelSelect()
	{
		clickSound ();

		counter = PlayerPrefs.GetInt ("VehicleSelection");
		// Index 0 needs no purchase flag and goes straight to the ad and load chain.
		if (counter == 0) {
			// GameObject.Find only sees active objects, so the object named "Canvas" must be
			// active when this runs.
			GameObject.Find ("Canvas").GetComponent<Canvas>().enabled=true;
			Vehicle_RoomCanvas.GetComponent<Canvas>().enabled=false;
			loading.SetActive(true);
			
			// Invoke calls the method by its string name, so renaming showAdd or loadNext breaks
			// this chain without any compile error. The 0.1 s delay lets the loading panel appear
			// before the ad.
			Invoke("showAdd",0.1f);
		}
		else if (counter == 1) {
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				// Not owned: shows the not-enough-coins bar, and remove_coinBar hides it 3 seconds
				// later.
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas>().enabled=true;
				Vehicle_RoomCanvas.GetComponent<Canvas>().enabled=false;
				loading.SetActive(true);
				
				Invoke("showAdd",0.1f);
			}
		}
		else if (counter == 2) {
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas>().enabled=true;
				Vehicle_RoomCanvas.GetComponent<Canvas>().enabled=false;
				loading.SetActive(true);
				
				Invoke("showAdd",0.1f);
			}	
		}
		else if (counter == 3) {
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas>().enabled=true;
				Vehicle_RoomCanvas.GetComponent<Canvas>().enabled=false;
				loading.SetActive(true);
				
				Invoke("showAdd",0.1f);
			}
		}
		else if (counter == 4) {
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas>().enabled=true;
				Vehicle_RoomCanvas.GetComponent<Canvas>().enabled=false;
				loading.SetActive(true);
				
				Invoke("showAdd",0.1f);
			}
		}
		

	}

	/// <summary>
	/// Hides the canvas on the object named "VehicleSelection". It shows the Unity Ads video when
	/// one is ready, otherwise the AdMob interstitial when ready, otherwise no ad. In every case
	/// loadNext is scheduled for 1 second later.
	/// </summary>
	void showAdd()
	{

		GameObject.Find ("VehicleSelection").GetComponent<Canvas> ().enabled=false;

		// Unity Ads is checked first, so AdMob is used only as the fallback.
		if (Advertisement.IsReady ())
		{
			Advertisement.Show ("video");
		}
		else if(admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}

		Invoke ("loadNext", 1f);
	}

	void loadNext()
	{
		// Loads the scene at build index 2 by number, so reordering the build scene list changes
		// what this loads.
		Application.LoadLevel (2);
	}

	/// <summary>
	/// Buys the vehicle at the stored index when the balance covers its price. It sets that
	/// vehicle's flag to 1, subtracts the price, and updates both the saved balance and the
	/// on-screen balance. Otherwise it shows the coin bar for 2 seconds.
	/// </summary>
	public void unlock()
	{
		clickSound ();

		//---------------in this vehicle unlock will be done--------
		
		val = PlayerPrefs.GetInt ("VehicleSelection");
		// The index comes from PlayerPrefs rather than the field, so it follows the last
		// press_left or press_right.
		int total_coins = PlayerPrefs.GetInt ("TotalCoins");
		int remainig_coins;
		if (val == 0) {
			// Example: 4200 coins at index 2 (price 3000) leaves 1200. The same 4200 at index 3
			// (price 5000) fails the check and shows the coin bar.
			if(total_coins >= 1000)
			{
				PlayerPrefs.SetInt("VehicleSel1",1);
				
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=false;
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				paintButton.SetActive (true);
				
				// The check above guarantees the balance never goes negative here.
				remainig_coins = total_coins-1000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text  = remainig_coins.ToString ();
				PlayerPrefs.SetInt("TotalCoins", remainig_coins);
				Unlock.SetActive(false);

				
			}
			else
			{
				// Nothing is spent or flagged when coins are short.
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",2f);
			}
		}
		else if(val == 1)
		{
			if(total_coins >= 1000)
			{
				PlayerPrefs.SetInt("VehicleSel2",1);
				
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=false;
				coin_need.SetActive (false);
				paintButton.SetActive (true);
				car_lock.SetActive (false);
				
				remainig_coins = total_coins-1000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text  = remainig_coins.ToString ();
				PlayerPrefs.SetInt("TotalCoins", remainig_coins);
				Unlock.SetActive(false);
				
				
			}
			else
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",2f);
			}
		}
		else if(val == 2)
		{
			if(total_coins >= 3000)
			{
				PlayerPrefs.SetInt("VehicleSel3",1);
				
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=false;
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				paintButton.SetActive (true);
				
				remainig_coins = total_coins-3000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text  = remainig_coins.ToString ();
				PlayerPrefs.SetInt("TotalCoins", remainig_coins);
				Unlock.SetActive(false);
				
				
			}
			else
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",2f);
			}
		}
		else if(val == 3)
		{
			if(total_coins >= 5000)
			{
				PlayerPrefs.SetInt("VehicleSel4",1);
				
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=false;
				coin_need.SetActive (false);
				paintButton.SetActive (true);
				car_lock.SetActive (false);
				
				remainig_coins = total_coins-5000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text  = remainig_coins.ToString ();
				PlayerPrefs.SetInt("TotalCoins", remainig_coins);
				Unlock.SetActive(false);
				
				
			}
			else
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",2f);
			}
		}
		else if(val == 4)
		{
			if(total_coins >= 10000)
			{
				PlayerPrefs.SetInt("VehicleSel5",1);
				
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled=false;
				coin_need.SetActive (false);
				car_lock.SetActive (false);
				paintButton.SetActive (true);
				
				remainig_coins = total_coins-10000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text  = remainig_coins.ToString ();
				PlayerPrefs.SetInt("TotalCoins", remainig_coins);
				Unlock.SetActive(false);
				
				
			}
			else
			{
				coin_bar.SetActive(true);
				
				Invoke("remove_coinBar",2f);
			}
		}
		

		
		//--------end vehicle unlock------
	}


	/// <summary>
	/// Target of the delayed Invoke calls in unlock and VehicleSelSelect. It is called by name, so
	/// it must keep this name.
	/// </summary>
	void remove_coinBar()
	{
		coin_bar.SetActive (false);
	}



	/// <summary>
	/// Hides the video offer panel.
	/// </summary>
	public void no()
	{
		videoPannel.SetActive (false);
	}

	/// <summary>
	/// Returns to level selection: it hides the vehicle room canvas and swaps the two panels.
	/// </summary>
	public void backToLevel()
	{
		clickSound ();

		Vehicle_RoomCanvas.GetComponent<Canvas> ().enabled = false;
		veh_Sel.SetActive (false);

		lev_Sel.SetActive (true);
	}

	/// <summary>
	/// Plays the "click" audio source only when PlayerPrefs "Sound" equals 1. A missing key reads
	/// as 0, so the sound stays silent until something sets it.
	/// </summary>
	void clickSound() {
		if(PlayerPrefs.GetInt("Sound")==1) {
			GameObject.Find ("click").GetComponent<AudioSource>().Play ();
		}
	}

	/// <summary>
	/// Switches to the colour room. It enables the Color_Selection component, shows the colour room
	/// and its background, and hides the vehicle room and its background.
	/// </summary>
	public void ToColor_Room()
	{
		colorRoomScript.GetComponent<Color_Selection> ().enabled = true;

		//----for bg 
		color_RoomBG.SetActive (true);
		Vehicle_RoomBG.SetActive (false);

		Color_Room.SetActive (true);
		veh_Room.SetActive (false);
	}


}
