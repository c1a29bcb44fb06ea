using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Game-wide settings that other scripts reach through the static instance; runs the actions set
/// for a page, such as its interstitial ad.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;

	public static string INGAME_page = "ingame";

	void Start ()
	{
		mee = this;
	}

	/// <summary> Shows the page's interstitial ad, unless the ads were removed in the store.
	/// </summary>
	public void runActions (string page) {
		if (PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true")
			Chartboost.showInterstitial(page);
	}
}
