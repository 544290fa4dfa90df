/*
 * A static flag lets only the first Start of any instance play the AudioSource.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class MainMenuSound : MonoBehaviour 
	{
		private static bool mainMenuSoundHasToBePlayedOnce = true;

		private	void Start()
		{
			if (mainMenuSoundHasToBePlayedOnce)
			{
				mainMenuSoundHasToBePlayedOnce = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
