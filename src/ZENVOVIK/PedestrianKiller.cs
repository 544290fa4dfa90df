using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Kills the pedestrians it touches.
	/// </summary>
	public class PedestrianKiller : MonoBehaviour 
	{
		/// <summary>
		/// Kills only while the main character is in a body attack.
		/// </summary>
		public bool needsToLookCharacterState;
	}
}
