using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Kept across scenes: initialises the ad service and shows the banner, the interstitials and the
/// rewarded video that unlocks a showroom bus.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	public string gameId;
	public bool testMode = true;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		Advertisement.Initialize(gameId, testMode);
	}

	public void showBanner ()
	{
		Advertisement.Banner.Show("banner");
	}

	public void ShowInterstitail ()
	{
		if(Advertisement.IsReady("video"))
		{
			Advertisement.Show("video");
		}
	}

	public void levelfailedandcomplete ()
	{
		ShowInterstitail();
	}

	public void LevelpausedandQuit ()
	{
		ShowInterstitail();
	}

	public void rewardedbus ()
	{
		if(Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleRewardedResult });
		}
	}

	void HandleRewardedResult (ShowResult result)
	{
		// uiManager grants the car on its next Update.
		if(result == ShowResult.Finished)
		{
			uiManager.unlockbus = true;
		}
	}
}
