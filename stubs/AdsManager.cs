// Stand-in for the ad and store services (AppLovin, Chartboost, Unity Ads and the store pages)
// that MainMenu and GamePlayManagar call through AdsManager.instance. None of them can be reached
// here: each call shows no ad and logs one line that names the call. The rewarded video never
// completes, so it never gives health.
using UnityEngine;

public class AdsManager
{
	public static AdsManager instance = new AdsManager ();

	void Shown (string call) => Debug.Log ("AdsManager." + call + ": no ad here");

	public void ShowAppLovin () => Shown ("ShowAppLovin");
	public void ShowChartBoost () => Shown ("ShowChartBoost");
	public void ShowUnityAd () => Shown ("ShowUnityAd");
	public void ShowInterstitial () => Shown ("ShowInterstitial");
	public void ShowRewardedVideoForHealth () => Shown ("ShowRewardedVideoForHealth");
	public void MoreApps () => Shown ("MoreApps");
	public void RateUs () => Shown ("RateUs");
}
