using UnityEngine;
using System.Collections.Generic;

namespace ZENVOVIK
{
	/// <summary>
	/// Weapon prices by index; a price of 0 means free. A priced weapon is locked until unlocked.
	/// </summary>
	public class WeaponManager : MonoBehaviour 
	{
		public List<int> weaponPrices = new List<int>();

		private void Awake()
		{
			WEAPON_MANAGER = this;
			ConfigSaver.LoadIfNotExists ();
		}

		public int GetActualWeaponPriceByIndex(int index)
		{
			return weaponPrices [index];
		}

		public bool GetActualWeaponLockedByIndex(int index)
		{
			return weaponPrices [index] > 0 && !ConfigSaver.CONFIG_SAVER.parameters.unlockedWeapons.Contains (index);
		}

		/// <summary>
		/// Locked, and the points cover its price.
		/// </summary>
		public bool GetWeaponIsUnLockableByIndex(int index)
		{
			return GetActualWeaponLockedByIndex (index) && ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash >= weaponPrices [index];
		}

		/// <summary>
		/// Pays, records the unlock and saves, when the weapon is unlockable.
		/// </summary>
		public void UnlockActualWeaponByIndex(int index)
		{
			if (GetWeaponIsUnLockableByIndex (index)) 
			{
				ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash -= weaponPrices [index];
				ConfigSaver.CONFIG_SAVER.parameters.unlockedWeapons.Add (index);
				ConfigSaver.CONFIG_SAVER.Save ();
			}
		}

		public static WeaponManager WEAPON_MANAGER = null;
	}
}
