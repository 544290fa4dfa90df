/*
 * Covers the weapon selection screen, unlocking with points, the main menu music and config
 * saving. Weapons builds a manager with four weapons priced 0, 0, 50 and 500, sets the player's
 * points, and runs one frame so the selection starts. Tests that reload the config set
 * CONFIG_SAVER to null first, so that LoadIfNotExists reads config.json from disk instead of
 * keeping the object in memory.
 */
namespace Zenvovik.Tests
{
	public class WeaponTests : Scene
	{
		private static WeaponSelectionManager Weapons (int points)
		{
			// Index i of weaponPrices is the price of Weapon i.
			Add<WeaponManager> ("WeaponManager").weaponPrices.AddRange (new[] { 0, 0, 50, 500 });
			// The config singleton has to exist by this line, since the Scene constructor nulled
			// it.
			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash = points;
			WeaponSelectionManager selection = Add<WeaponSelectionManager> ("Selection");
			Add<AudioSource> ("sound_selectionChange", selection.gameObject);
			for (int i = 0; i < 4; i++)
			{
				selection.weaponList.Add (Make ("Weapon" + i));
			}
			Engine.Frame (0.1f);
			return selection;
		}

		private static void HoldUnlockForOneFrame ()
		{
			CrossPlatformInputManager.SetButtonDown ("UnlockCar");
			Engine.Frame (0.1f);
			CrossPlatformInputManager.SetButtonUp ("UnlockCar");
		}

		[Fact]
		public void CarouselWrapsBetween1AndTheLastWeaponShowingOnlyTheChosenOne ()
		{
			WeaponSelectionManager selection = Weapons (0);
			// Left from the start wraps to the last weapon, and right from there wraps to 1, never
			// to 0.
			selection.ToLeft ();
			Assert.Equal (new[] { false, false, false, true }, selection.weaponList.ConvertAll (w => w.activeSelf));
			selection.ToRight ();
			Assert.Equal (new[] { false, true, false, false }, selection.weaponList.ConvertAll (w => w.activeSelf));
			Assert.True (selection.GetComponentsInChildren<AudioSource> () [0].isPlaying);
		}

		[Fact]
		public void UnlockPaysUnlocksAndSavesOnlyWithEnoughPoints ()
		{
			WeaponSelectionManager selection = Weapons (100);
			// With 100 points, weapon 2 costs 50 and is unlocked, leaving 50; weapon 3 costs 500
			// and stays locked.
			selection.ToRight ();
			HoldUnlockForOneFrame ();
			selection.ToRight ();
			HoldUnlockForOneFrame ();
			ConfigSaver.CONFIG_SAVER = null;
			ConfigSaver.LoadIfNotExists ();
			Assert.Equal (50, ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash);
			Assert.Equal (new[] { 2 }, ConfigSaver.CONFIG_SAVER.parameters.unlockedWeapons);
		}

		[Fact]
		public void ScreenShowsLockPricePointsUnlockButtonAndBackButtonFromTheMap ()
		{
			GameObject hud = Add<WeaponSelectionHud> ("Hud").gameObject;
			foreach (string board in new[] { "SpeedValue", "AccelValue", "ControlValue", "ResistanceValue" })
			{
				Add<CartoonScoreBoard2D> (board, hud);
			}
			CartoonScoreBoard2D points = Add<CartoonScoreBoard2D> ("ActualTotalCash", hud), price = Add<CartoonScoreBoard2D> ("ActualCarPrice", hud);
			GameObject back = Make ("BackButton", hud), locked = Make ("LockedCar", hud), unlock = Make ("UnlockButton", hud);
			Add<SceneConnector> ("SceneConnector").previousLevel = SceneManager.SceneType.Scene_Map;
			WeaponSelectionManager selection = Weapons (60);
			// Weapon 1 costs 0, so the lock and the price are hidden and the unlock button is
			// parked out of view.
			Assert.False (locked.activeSelf || price.gameObject.activeSelf);
			Assert.Equal ("Killing pts 60", points.text);
			Assert.Equal (BasicDefines.TOO_FAR_POSITION, unlock.transform.position);
			Assert.True (back.activeSelf);
			selection.ToRight ();
			Engine.Frame (0.1f);
			// Weapon 2 costs 50, which 60 points can pay, so the unlock button comes back to the
			// origin.
			Assert.True (locked.activeSelf && price.gameObject.activeSelf && price.text == "50");
			Assert.Equal (Vector3.zero, unlock.transform.position);
			selection.ToRight ();
			SceneConnector.SCENE_CONNECTOR.previousLevel = SceneManager.SceneType.Scene_MainMenu;
			Engine.Frame (0.1f);
			// Weapon 3 costs 500, more than 60, so the unlock button is parked again, and because
			// the previous scene is now the main menu the back button is hidden.
			Assert.Equal (BasicDefines.TOO_FAR_POSITION, unlock.transform.position);
			Assert.False (back.activeSelf);
		}

		[Fact]
		public void MainMenuSoundPlaysForTheFirstMenuOnly ()
		{
			AudioSource first = Add<AudioSource> ("Menu"), second = Add<AudioSource> ("Menu");
			first.gameObject.AddComponent<MainMenuSound> ();
			Engine.Frame (0.1f);
			// The second MainMenuSound is added after the first has run a frame, and only the
			// first one plays.
			second.gameObject.AddComponent<MainMenuSound> ();
			Engine.Frame (0.1f);
			Assert.True (first.isPlaying);
			Assert.False (second.isPlaying);
		}

		[Fact]
		public void ConfigStartsFromDefaultsAndReadsBackWhatWasSaved ()
		{
			ConfigSaver.LoadIfNotExists ();
			Assert.Equal (0, ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash);
			ConfigSaver.CONFIG_SAVER.parameters.unlockedWeapons.Add (3);
			ConfigSaver.CONFIG_SAVER.Save ();
			ConfigSaver.CONFIG_SAVER = null;
			ConfigSaver.LoadIfNotExists ();
			Assert.Equal (new[] { 3 }, ConfigSaver.CONFIG_SAVER.parameters.unlockedWeapons);
		}
	}
}
