/*
 * Shows a Chartboost interstitial, skipping calls within 60 seconds of the last shown ad.
 */
using UnityEngine;

public class MobileAds : MonoBehaviour 
{
	public static float tim = 0;
	public static void showAd()
	{
		if (tim != 0 && tim > Time.time) { return; }
		// Shown at Time.time 5, the next ad is allowed from 65.
		tim = Time.time + 60;
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}
}
