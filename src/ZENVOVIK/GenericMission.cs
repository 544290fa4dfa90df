using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Waits for its contact trigger, then does its work every frame until it finishes.
	/// </summary>
	public abstract class GenericMission : MonoBehaviour 
	{
		public bool working;

		public abstract void Reset();

		protected abstract void DoWorkingThings();

		private void Start()
		{
			Reset ();
		}

		private void Update()
		{
			if (working) 
			{
				DoWorkingThings ();
			}
		}

		/// <summary>
		/// Starts the mission when it is waiting.
		/// </summary>
		public void ContactTriggerReached()
		{
			if (!working) 
			{
				Reset ();
				working = true;
			}
		}

		protected void Finish()
		{
			working = false;
			InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.MissionInformationText = string.Empty;
		}
	}
}
