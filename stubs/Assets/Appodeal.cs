// Plain stand-in for the Appodeal ad service's plug-in: no ad is fetched or shown; it logs what
// it is asked.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		private static bool initialized;

		public static void disableNetwork (string network)
		{
			Debug.Log ("Appodeal: network " + network + " disabled");
		}

		public static void initialize (string appKey, int adTypes)
		{
			initialized = true;
			Debug.Log ("Appodeal: initialized for ad types " + adTypes);
		}

		/// <summary>
		/// True only once initialized.
		/// </summary>
		public static bool show (int adTypes)
		{
			Debug.Log ("Appodeal: show ad types " + adTypes + (initialized ? ": shown" : ": not initialized"));
			return initialized;
		}
	}
}
