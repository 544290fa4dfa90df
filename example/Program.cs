// Plays the host's part: builds in code what the city and weapon scenes would hold, with blank
// placeholders for art and sound, runs frames and stands for the player's hands and the physics.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using DATG.OneClickCarCreator;
using ZENVOVIK;

// The weapon screen reads the saved config, so a file left by an earlier run would change its
// points and unlocked weapons.
File.Delete (Path.Combine (Application.persistentDataPath, "config.json"));

// A null parent leaves the object at the root. Height is always 0.
GameObject Make (string name, GameObject parent = null, float x = 0f, float z = 0f)
{
	GameObject g = new GameObject (name);
	g.transform.parent = parent?.transform;
	g.transform.position = new Vector3 (x, 0f, z);
	return g;
}
CartoonScoreBoard2D Board (GameObject parent, string name) => Make (name, parent).AddComponent<CartoonScoreBoard2D> ();
// Each frame is 0.5 s, so Frames (6) covers the "3 s on foot" step.
void Frames (int count)
{
	for (int i = 0; i < count; i++)
	{
		Engine.Frame (0.5f);
	}
}

// The city.
CharacterManager cm = Make ("CharacterManager").AddComponent<CharacterManager> ();
cm.mainCharacter = Make ("MainCharacter").AddComponent<MainCharacter> ();
// The contact trigger is later sent this collider, so the player needs one.
Collider playerCollider = cm.mainCharacter.gameObject.AddComponent<Collider> ();
GenericVehicleController car = Make ("Car", null, -40f, 0f).AddComponent<GenericVehicleController> ();
Rigidbody carBody = car.gameObject.AddComponent<Rigidbody> ();
car.gameObject.AddComponent<Collider> ();
GameObject hud = Make ("Hud");
CartoonScoreBoard2D mission = Board (hud, "MissionInformation"), race = Board (hud, "RaceInformation");
hud.AddComponent<InGameHudManagerExtended> ();
CarManagerExtended carManager = Make ("CarManager").AddComponent<CarManagerExtended> ();
Make ("CrowdGenerator").AddComponent<CrowdGenerator> ().bloodPrefab = Make ("Blood");
NewCityCrowd[] pedestrians = new NewCityCrowd[2];
for (int i = 0; i < 2; i++)
{
	// The pedestrians are 30 units apart on the line z = 10, and the car is later put on that same
	// line.
	GameObject p = Make ("Pedestrian" + i, null, 30f * i, 10f);
	Make ("BlobShadowProjector", p);
	GameObject bone = Make ("Spine", p, 30f * i, 10f);
	bone.AddComponent<Rigidbody> ();
	bone.AddComponent<Collider> ();
	p.AddComponent<Collider> ();
	p.AddComponent<Animator> ();
	p.AddComponent<NavMeshAgent> ();
	p.AddComponent<AudioSource> ();
	pedestrians [i] = p.AddComponent<NewCityCrowd> ();
	pedestrians [i].basePosition = p.transform.position;
	// A blank clip, so the scream list is not empty.
	pedestrians [i].screamList.Add (new AudioClip ());
}
MiniMap miniMap = Make ("MiniMap").AddComponent<MiniMap> ();
Transform miniMapCamera = Make ("MiniMapCamera", miniMap.gameObject).transform;
miniMap.GenericMiniMapArrowWithFogPrefab = Make ("PlayerArrow");
miniMap.GenericMiniMapArrowForEnemiesPrefab = Make ("ObjectArrow");
// The minimap colours its marker clones through this Renderer.
miniMap.GenericMiniMapArrowForEnemiesPrefab.AddComponent<Renderer> ();
Make ("Treasure", null, 100f, 0f).AddComponent<ObjectsIndicator> ();
GenericAvoidPoliceMission avoidPolice = Make ("AvoidPoliceMission", null, 50f, 50f).AddComponent<GenericAvoidPoliceMission> ();
for (int i = 0; i < 2; i++)
{
	GameObject chaser = Make ("Chaser" + i, null, 60f, 50f + 10f * i);
	chaser.AddComponent<NavMeshAgent> ();
	avoidPolice.enemyList.Add (chaser.AddComponent<MainCharacter> ());
}
ContactTrigger trigger = Make ("ContactTrigger").AddComponent<ContactTrigger> ();
trigger.linkedMission = avoidPolice;
trigger.linkedObject = avoidPolice.gameObject;
AIMiniMapIndicator chaserMarker = Make ("ChaserMarker").AddComponent<AIMiniMapIndicator> ();
chaserMarker.linkedCharacter = avoidPolice.enemyList [0];
Renderer sea = Make ("Sea").AddComponent<Renderer> ();
sea.gameObject.AddComponent<SeaAnimator> ();
RawImage screen = Make ("Screen").AddComponent<RawImage> ();
RTTManager rtt = screen.gameObject.AddComponent<RTTManager> ();
rtt.camera_A = Make ("CameraA").AddComponent<Camera> ();
rtt.camera_B = Make ("CameraB").AddComponent<Camera> ();
Make ("SpecialFunctions").AddComponent<SpecialFunctions> ();

string Pedestrian (NewCityCrowd p) => p.state + (p.GetComponent<Collider> ().enabled ? "" : " (dead)");
void City (string step)
{
	Console.WriteLine ($"[city] {step}: mission \"{mission.text}\" race \"{race.text}\" timer {carManager.raceTimer} killed {carManager.actualKilledPeople} kills {cm.actualKills} siren {cm.specialSirenSituation} working {avoidPolice.working}; pedestrians {Pedestrian (pedestrians [0])}, {Pedestrian (pedestrians [1])}; minimap {miniMapCamera.position}; chaser marker {chaserMarker.transform.position}; object marker {GameObject.Find ("ObjectArrow(Clone)").transform.position}; sea {sea.material.mainTextureOffset.x:F3}; screen {screen.texture.width}x{screen.texture.height}");
}

Frames (6);
City ("3 s on foot");
cm.drivedCar = car;
// 12 units/s is fast enough to kill. The tests kill at 10 and spare at 6.
carBody.velocity = new Vector3 (12f, 0f, 0f);
car.transform.position = new Vector3 (-5f, 0f, 10f);
Frames (1);
City ("driving near the pedestrians");
// SendMessage plays the physics engine's part and delivers the trigger contact directly.
pedestrians [0].gameObject.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
Frames (1);
City ("the fast car touched pedestrian 0");
// Back on foot. The mission starts only on the player's own collider.
cm.drivedCar = null;
trigger.gameObject.SendMessage ("OnTriggerEnter", playerCollider);
Frames (3);
City ("the player touched the contact trigger");
avoidPolice.enemyList [0].Die ();
Frames (1);
City ("chaser 0 died");
avoidPolice.enemyList [1].Die ();
Frames (1);
City ("chaser 1 died");
// The mission keeps working for some seconds after the last chaser dies, so frames run until it
// stops.
while (avoidPolice.working)
{
	Frames (1);
}
City ("the mission ended");
SpecialFunctions.SPECIAL_FUNCTIONS.PlayVideo ();

// The weapon screen.
Engine.Clear ();
AudioSource menuSound = Make ("MainMenu").AddComponent<AudioSource> ();
menuSound.gameObject.AddComponent<MainMenuSound> ();
// Prices go by weapon index, so Fists and Bat are free. 120 points buy the Pistol (100, leaving
// 20) but not the Rifle (300).
Make ("WeaponManager").AddComponent<WeaponManager> ().weaponPrices.AddRange (new[] { 0, 0, 100, 300 });
ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash = 120;
WeaponSelectionManager selection = Make ("WeaponSelectionManager").AddComponent<WeaponSelectionManager> ();
Make ("sound_selectionChange", selection.gameObject).AddComponent<AudioSource> ();
foreach (string weapon in new[] { "Fists", "Bat", "Pistol", "Rifle" })
{
	selection.weaponList.Add (Make (weapon));
}
GameObject weaponHud = Make ("WeaponSelectionHud");
foreach (string board in new[] { "SpeedValue", "AccelValue", "ControlValue", "ResistanceValue" })
{
	Board (weaponHud, board);
}
CartoonScoreBoard2D points = Board (weaponHud, "ActualTotalCash"), price = Board (weaponHud, "ActualCarPrice");
GameObject locked = Make ("LockedCar", weaponHud), unlockButton = Make ("UnlockButton", weaponHud), backButton = Make ("BackButton", weaponHud);
weaponHud.AddComponent<WeaponSelectionHud> ();
// Coming from the map, the back button is shown.
Make ("SceneConnector").AddComponent<SceneConnector> ().previousLevel = SceneManager.SceneType.Scene_Map;

void Weapons (string step)
{
	Frames (1);
	Console.WriteLine ($"[weapons] {step}: {selection.weaponList [selection.enabledIndex].name} locked {locked.activeSelf} price {(price.gameObject.activeSelf ? price.text : "hidden")} \"{points.text}\" unlock button {(unlockButton.transform.position == BasicDefines.TOO_FAR_POSITION ? "parked" : "shown")} back button {backButton.activeSelf}");
}
// The button is held for exactly one frame and released before the next.
void HoldUnlock (string step)
{
	CrossPlatformInputManager.SetButtonDown ("UnlockCar");
	Weapons (step);
	CrossPlatformInputManager.SetButtonUp ("UnlockCar");
}

Weapons ("arriving from the map");
Console.WriteLine ("[weapons] main menu sound playing: " + menuSound.isPlaying);
selection.ToRight ();
Weapons ("ToRight");
selection.ToLeft ();
selection.ToLeft ();
Weapons ("ToLeft twice");
HoldUnlock ("UnlockCar held with too few points");
selection.ToRight ();
selection.ToRight ();
HoldUnlock ("ToRight twice, UnlockCar held with enough points");
Weapons ("next frame");
