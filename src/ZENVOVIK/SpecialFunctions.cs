/*
 * Publishes itself as SPECIAL_FUNCTIONS in Awake; PlayVideo turns off the "admob" network,
 * initializes Appodeal with appID and shows an ad.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class SpecialFunctions : MonoBehaviour 
	{
		#region MAIN_LOOP
		#endregion

		public void PlayVideo()
		{
			string appID = "YOUR_APPODEAL_APP_KEY";

			AppodealAds.Unity.Api.Appodeal.disableNetwork("admob");
			AppodealAds.Unity.Api.Appodeal.initialize(appID, 3);
			AppodealAds.Unity.Api.Appodeal.show(127);
		}

		public static SpecialFunctions SPECIAL_FUNCTIONS = null;

		private void Awake()
		{
			SPECIAL_FUNCTIONS = this;
		}
	}
}
