/*
 * Holds static strings and flags with no behaviour, readable and writable by any script through
 * the class name.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour
{
	public static string	appID			= "";

	public static string	bannerID		= "YOUR_BANNER_AD_UNIT_ID";
	public static string	interstitialID	= "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static string	rewardVideoID	= "YOUR_REWARD_VIDEO_AD_UNIT_ID";

	public static bool		TestAds			= true;
	public static bool		unityAds		= false;
}
