/*
 * Runs a mission in three steps. First it spawns every enemy in chase mode at this object's
 * position and turns the siren situation on. Then it waits until no enemy is both active and
 * alive. After a 4 second delay it hides them, clears the siren flag and calls Finish. Reset
 * returns everything to the first step, and DoWorkingThings advances one step per call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ZENVOVIK
{	
	public class GenericAvoidPoliceMission : GenericMission 
	{
		private enum cOwnState
		{
			putEnemies,
			lookForEnabledEnemies,
			finishing
		}	
		private cOwnState ownState;

		public List<MainCharacter> enemyList = new List<MainCharacter>();

		private float counterBeforeRealFinish = 4f;
		public override void Reset()
		{
			counterBeforeRealFinish = 4f;
			for (int i = 0; i < enemyList.Count; i++) 
			{
				enemyList [i].gameObject.SetActive (false);
			}

			ownState = cOwnState.putEnemies;
		}

		#region SPECIFIC_MISION
		protected override void DoWorkingThings ()
		{
			switch (ownState) 
			{
				case cOwnState.putEnemies:
				{
					for (int i = 0; i < enemyList.Count; i++) 
					{
						enemyList [i].gameObject.SetActive (true);
						enemyList [i].Resurrect (false, this.transform.position);
						enemyList [i].playerOwnChaseMode = true;
					}

					CharacterManager.CHARACTER_MANAGER.specialSirenSituation = true;

					ownState = cOwnState.lookForEnabledEnemies;
				}
				break;

				case cOwnState.lookForEnabledEnemies:
				{
					// Count enabled enemies that are still alive
					int active = 0;
					for (int i = 0; i < enemyList.Count; i++) 
					{					
						if (enemyList [i].gameObject.activeSelf && !enemyList [i].GetDied ()) 
						{
							active++;
						}
					}

					// Once no enemy is active and alive the mission moves on; otherwise the HUD
					// shows the count, e.g. 3 gives "3 ASSASSINS STILL ALIVE!".
					if (active == 0) 
					{
						ownState = cOwnState.finishing;
					} 
					else 
					{
						InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.MissionInformationText = active + " ASSASSINS STILL ALIVE!";
					}
				}
				break;

				case cOwnState.finishing:
				{
					// Checked before the decrement, so Finish runs on the first call after the 4
					// seconds have elapsed.
					if (counterBeforeRealFinish <= 0f) 
					{
						for (int i = 0; i < enemyList.Count; i++) 
						{
							enemyList [i].gameObject.SetActive (false);
						}

						CharacterManager.CHARACTER_MANAGER.specialSirenSituation = false;

						Finish ();

					}

					counterBeforeRealFinish -= Time.deltaTime;
				}
				break;
			}
		}
		#endregion
	}
}
