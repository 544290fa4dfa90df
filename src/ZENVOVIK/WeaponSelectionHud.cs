/*
 * Refreshes the weapon selection screen every frame from WeaponManager and WeaponSelectionManager:
 * stats, lock overlay, points, price, unlock button and back button. Start must run first, because
 * it looks up the named children that Update writes to and saves the unlock button's starting
 * position.
 */
using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class WeaponSelectionHud : MonoBehaviour 
	{
		private CartoonScoreBoard2D SpeedValue;
		private CartoonScoreBoard2D AccelValue;
		private CartoonScoreBoard2D ControlValue;
		private CartoonScoreBoard2D ResistanceValue;
		private GameObject BackButton;
		private GameObject LockedWeapon;
		private CartoonScoreBoard2D ActualTotalCash;
		private CartoonScoreBoard2D ActualWeaponPrice;
		private GameObject UnlockButton;
		private Vector3 UnlockButtonPosition = Vector3.zero;



		private void Start()
		{
			// Makes sure ConfigSaver has its parameters loaded, since Update reads actualTotalCash
			// from them.
			ConfigSaver.LoadIfNotExists();

			SpeedValue = BasicFunctions.GetTransformInChildsByName (this.transform, "SpeedValue").GetComponent<CartoonScoreBoard2D>();
			AccelValue = BasicFunctions.GetTransformInChildsByName (this.transform, "AccelValue").GetComponent<CartoonScoreBoard2D>();
			ControlValue = BasicFunctions.GetTransformInChildsByName (this.transform, "ControlValue").GetComponent<CartoonScoreBoard2D>();
			ResistanceValue = BasicFunctions.GetTransformInChildsByName (this.transform, "ResistanceValue").GetComponent<CartoonScoreBoard2D>();

			BackButton = BasicFunctions.GetTransformInChildsByName (this.transform, "BackButton").gameObject;
			BackButton.SetActive (false);

			ActualTotalCash = BasicFunctions.GetTransformInChildsByName (this.transform, "ActualTotalCash").GetComponent<CartoonScoreBoard2D>();
			ActualWeaponPrice = BasicFunctions.GetTransformInChildsByName (this.transform, "ActualCarPrice").GetComponent<CartoonScoreBoard2D>();

			LockedWeapon = BasicFunctions.GetTransformInChildsByName (this.transform, "LockedCar").gameObject;
			LockedWeapon.SetActive (false);

			UnlockButton = BasicFunctions.GetTransformInChildsByName (this.transform, "UnlockButton").gameObject;
			// Saved so Update can bring the button back after hiding it far away.
			UnlockButtonPosition = UnlockButton.transform.position;
		}

		private void Update()
		{	
			// The four stat boards are reset to "0" every frame, whatever weapon is selected.
			SpeedValue.SetText ("0");
			AccelValue.SetText ("0");
			ControlValue.SetText ("0");
			ResistanceValue.SetText ("0");
			// Everything weapon-specific waits until both managers have published their instances.
			if (WeaponManager.WEAPON_MANAGER && WeaponSelectionManager.WEAPON_SELECTION_MANAGER) 
			{
				bool weAreLocked = WeaponManager.WEAPON_MANAGER.GetActualWeaponLockedByIndex (WeaponSelectionManager.WEAPON_SELECTION_MANAGER.enabledIndex);
				LockedWeapon.SetActive (weAreLocked);

				ActualTotalCash.SetText ("ERROR");
				ActualTotalCash.SetText("Killing pts " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash.ToString());
				ActualWeaponPrice.SetText ( WeaponManager.WEAPON_MANAGER.GetActualWeaponPriceByIndex (WeaponSelectionManager.WEAPON_SELECTION_MANAGER.enabledIndex).ToString());
				// The price is shown only while the selected weapon is locked, matching the
				// LockedWeapon overlay.
				ActualWeaponPrice.gameObject.SetActive (WeaponManager.WEAPON_MANAGER.GetActualWeaponLockedByIndex (WeaponSelectionManager.WEAPON_SELECTION_MANAGER.enabledIndex));


				// The unlock button is hidden by moving it to TOO_FAR_POSITION rather than by
				// deactivating it.
				if (WeaponManager.WEAPON_MANAGER.GetWeaponIsUnLockableByIndex (WeaponSelectionManager.WEAPON_SELECTION_MANAGER.enabledIndex)) 
				{
					UnlockButton.transform.position = UnlockButtonPosition;
				} 
				else 
				{
					UnlockButton.transform.position = BasicDefines.TOO_FAR_POSITION;
				}
			}

			// Back is offered only when the previous scene was the map; with no SceneConnector it
			// stays hidden.
			BackButton.SetActive (SceneConnector.SCENE_CONNECTOR && SceneConnector.SCENE_CONNECTOR.previousLevel == SceneManager.SceneType.Scene_Map);
		}
	}
}
