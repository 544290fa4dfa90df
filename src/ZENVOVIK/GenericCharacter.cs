using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Base of every character that can die and come back.
	/// </summary>
	public abstract class GenericCharacter : MonoBehaviour 
	{
		public bool meshAgentActivable = true;

		public abstract void Resurrect (bool forcePosition, Vector3 forcedPosition);
	}
}
