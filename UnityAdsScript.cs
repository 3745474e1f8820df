/*
 * Counts starts of this component in a static counter and, on the third start since the last
 * reset, shows an ad with the game paused.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAdsScript : MonoBehaviour
{
	
	/// <summary>
	/// Static, so the count carries over when instances are recreated.
	/// </summary>
	public static int gameoverCounterForAds = 0;

	void Awake () 
	{
		if (Advertisement.isSupported) 
		{
			// Initialize the Ads service
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_GAME_ID", false);
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}


	void Start()
	{
		gameoverCounterForAds++;

		if(gameoverCounterForAds >= 3)
		{
			// Resetting first means the next ad needs three more starts.
			ResetGameoverCounter();
			// The empty callback ignores the ad result.
			var options = new ShowOptions { pause = true, resultCallback = resultCall=>{} };
			Advertisement.Show (null, options);
		}
	}

	public static void ResetGameoverCounter()
	{
		gameoverCounterForAds = 0;
	}
}
