using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the splash for one second and then loads the next scene in build order.
/// </summary>
public class SplashScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Resets timeScale in case an earlier scene left the game paused, since WaitForSeconds
		// uses scaled time.
		Time.timeScale = 1;
        StartCoroutine(LoadMainMenu());
	}
	
	// Update is called once per frame
	void Update () {

	}
	IEnumerator LoadMainMenu()
	{
		yield return new WaitForSeconds (1);
		Application.LoadLevel(SceneManager.GetActiveScene().buildIndex+1);
	}
}
