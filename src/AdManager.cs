using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public GameObject rewarded;
    string zone = "rewardedVideo";
    public GameObject levelHandeller;

    void Awake()
    {
        
        zone = "rewardedVideo";
        rewarded.SetActive(false);

    }

    public void ShowAd( ) 
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show(zone, options);


	}

	/// <summary>
	/// Only a finished video grants the reward. A skip or a failure shows the rewarded object,
	/// resumes time so the delay can run, and one second later scene index 3 loads instead.
	/// </summary>
	void AdCallbackhandler(ShowResult result)
	{
		

		switch(result)
		{
		case ShowResult.Finished:
			levelHandeller.GetComponent<level_handelling>().rewardedTime();
			break;
		case ShowResult.Skipped:
                rewarded.SetActive(true);
                Time.timeScale = 1;
                Invoke("RemoveRewardedVid", 1f);
                break;
		case ShowResult.Failed:
                rewarded.SetActive(true);
                Time.timeScale = 1;
                Invoke("RemoveRewardedVid", 1f);
                break;
		}
	}

    void RemoveRewardedVid()
    {
        Application.LoadLevel(3);
    }

}
