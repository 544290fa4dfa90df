using UnityEngine;

using VehicleBehaviour;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class AIMiniMapIndicator : MonoBehaviour 
	{
		public MainCharacter linkedCharacter;

		/// <summary>
		/// Parks the marker at TOO_FAR_POSITION once the character is inactive or dead. Nothing
		/// here moves it back.
		/// </summary>
		private void Update()
		{
		    if (linkedCharacter.gameObject.activeSelf && !linkedCharacter.GetDied()) 
			{
			} 
			else 
			{
				if (this.transform.position != BasicDefines.TOO_FAR_POSITION) 
				{
					this.transform.position = BasicDefines.TOO_FAR_POSITION;
				}
			}
		}

	}
}
