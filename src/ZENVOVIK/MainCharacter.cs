using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	/// <summary>
	/// The player's character, or a chaser that heads for the player while playerOwnChaseMode
	/// is set.
	/// </summary>
	public class MainCharacter : GenericCharacter 
	{
		public bool playerOwnChaseMode;

		private bool weAreDied = false;

		private void Start()
		{
			// Chasers share this class: only the character manager's own one is the player.
			if (CharacterManager.CHARACTER_MANAGER && CharacterManager.CHARACTER_MANAGER.mainCharacter == this) 
			{
				MAIN_CHARACTER = this;
			}
		}

		private void Update()
		{
			if (playerOwnChaseMode && !weAreDied) 
			{
				GetComponent<NavMeshAgent> ().SetDestination (CharacterManager.CHARACTER_MANAGER.GetActualMainCharacterTransform ().position);
			}
		}

		public bool GetDied()
		{
			return weAreDied;
		}

		public void Die()
		{
			weAreDied = true;
		}

		/// <summary>
		/// Comes back to life; moves to forcedPosition only when forcePosition is set.
		/// </summary>
		public override void Resurrect (bool forcePosition, Vector3 forcedPosition)
		{
			weAreDied = false;
			if (forcePosition) 
			{
				this.transform.position = forcedPosition;
			}
		}

		/// <summary>
		/// True while the "BodyAttack" button is held.
		/// </summary>
		public bool WeAreOnBodyAttack()
		{
			return CrossPlatformInputManager.GetButton ("BodyAttack");
		}

		public static MainCharacter MAIN_CHARACTER = null;
	}
}
