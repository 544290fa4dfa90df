using UnityEngine;

using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class AIMiniMapIndicator : MonoBehaviour 
	{
		public MainCharacter linkedCharacter;

		/// <summary>
		/// Holds the marker 400 above the living, active character; parks it at TOO_FAR_POSITION
		/// once the character is inactive or dead.
		/// </summary>
		private void Update()
		{
		    if (linkedCharacter.gameObject.activeSelf && !linkedCharacter.GetDied()) 
			{
				this.transform.position = linkedCharacter.transform.position + 400f * Vector3.up;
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
