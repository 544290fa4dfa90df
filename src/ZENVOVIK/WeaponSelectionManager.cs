/*
 * Shows one weapon from weaponList at a time and publishes itself as WEAPON_SELECTION_MANAGER for
 * the HUD. ToLeft and ToRight step enabledIndex and play the change sound, then ThereIsAChange
 * wraps the index. Update forwards the "UnlockCar" button to WeaponManager.
 */
using UnityEngine;
using System.Collections.Generic;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class WeaponSelectionManager : MonoBehaviour 
	{	
		private AudioSource sound_selectionChange;

		public List<GameObject> weaponList = new List<GameObject>();
		public int enabledIndex = 1;

		private void Start()
		{
			WEAPON_SELECTION_MANAGER = this;
			sound_selectionChange = BasicFunctions.GetTransformInChildsByName (this.transform, "sound_selectionChange").GetComponent<AudioSource> ();

			ThereIsAChange ();
		}

		/// <summary>
		/// Wraps within 1..Count-1, so slot 0 is never selected: with 4 weapons, left from 1 goes
		/// to 3 and right from 3 goes to 1.
		/// </summary>
		private void ThereIsAChange()
		{					
			if (enabledIndex < 1) 
			{
				enabledIndex = weaponList.Count - 1;
			}
			if (enabledIndex > weaponList.Count-1) 
			{
				enabledIndex = 1;
			}

			if (weaponList.Count > 0) 
			{	
				for (int i = 0; i < weaponList.Count; i++) 
				{
					weaponList [i].SetActive (i == enabledIndex);
				}
			}
		}

		public void ToLeft()
		{
			sound_selectionChange.Play ();
			enabledIndex--;

			ThereIsAChange ();
		}

		public void ToRight()
		{
			sound_selectionChange.Play ();	
			enabledIndex++;

			ThereIsAChange ();
		}


		private void Update()
		{
			// GetButton is true on every frame the button is held, so the unlock request is sent
			// on each such frame.
			if (CrossPlatformInputManager.ButtonExists ("UnlockCar") && CrossPlatformInputManager.GetButton ("UnlockCar")) 
			{
				Debug.Log ("UnlockWeapon: " + enabledIndex);
				if (WeaponManager.WEAPON_MANAGER) 
				{
					WeaponManager.WEAPON_MANAGER.UnlockActualWeaponByIndex (enabledIndex);
				}
				else 
				{
					Debug.Log ("NOTE: WeaponManager not defined");
				}
			}
		}

		public static WeaponSelectionManager WEAPON_SELECTION_MANAGER = null;
	}
}
