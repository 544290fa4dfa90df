/*
 * Drives small city scenes one frame at a time and checks what each script leaves behind: the sea
 * texture offset, mini-map arrows and markers, the avoid-police mission, render-to-texture
 * cameras, navmesh sampling and the video ad call. Each test builds its own objects through the
 * Scene helpers, advances time with Engine.Frame or Frames, and then reads positions, flags or HUD
 * text. Vector3 assertions compare within 1e-5, so float sums such as 0.1 + 0.1 still match.
 */
using System.IO;
using UnityEngine.UI;

namespace Zenvovik.Tests
{
	public class CityTests : Scene
	{
		[Fact]
		public void SeaOffsetMovesByMovementVectorTimesFrameTime ()
		{
			Renderer sea = Add<Renderer> ("Sea");
			sea.gameObject.AddComponent<SeaAnimator> ().movementVector = new Vector2 (0.02f, 0.04f);
			// Two 0.5 s frames add up to 1 s, so the offset should equal movementVector once:
			// (0.02, 0.04).
			Frames (2, 0.5f);
			Assert.Equal (new Vector3 (0.02f, 0.04f, 0f), new Vector3 (sea.material.mainTextureOffset.x, sea.material.mainTextureOffset.y, 0f));
		}

		[Fact]
		public void MiniMapFollowsThePlayerOnFootThenTheDrivenCar ()
		{
			CharacterManager cm = City ();
			cm.mainCharacter.transform.position = new Vector3 (10f, 0f, 20f);
			MiniMap map = Add<MiniMap> ("MiniMap");
			Transform camera = Make ("MiniMapCamera", map.gameObject).transform;
			map.GenericMiniMapArrowWithFogPrefab = Make ("Arrow");
			// The player stands at (10, 0, 20), so the arrow is expected at the same x and z
			// raised to y 300, and the camera at the player's own position.
			Engine.Frame (0.1f);
			Transform arrow = GameObject.Find ("Arrow(Clone)").transform;
			Assert.True (arrow.position == new Vector3 (10f, 300f, 20f) && camera.position == new Vector3 (10f, 0f, 20f));
			// Car makes this car the driven one, so from the next frame the map follows it instead
			// of the player on foot, and the car's 30° yaw reaches the camera as (90, 30, 0).
			Car (cm, new Vector3 (-5f, 1f, 7f), 0f).transform.eulerAngles = new Vector3 (0f, 30f, 0f);
			Engine.Frame (0.1f);
			Assert.True (arrow.position == new Vector3 (-5f, 300f, 7f) && camera.position == new Vector3 (-5f, 0f, 7f));
			Assert.Equal (new Vector3 (90f, 30f, 0f), camera.eulerAngles);
		}

		[Fact]
		public void ObjectMarkerIsGreenOverANearObjectHeld25UnitsTowardAFarOneAndGoneWhileItIsDisabled ()
		{
			City ();
			MiniMap map = Add<MiniMap> ("MiniMap");
			Make ("MiniMapCamera", map.gameObject);
			map.GenericMiniMapArrowWithFogPrefab = Make ("Arrow");
			map.GenericMiniMapArrowForEnemiesPrefab = Make ("Marker");
			map.GenericMiniMapArrowForEnemiesPrefab.AddComponent<Renderer> ();
			Transform target = Add<ObjectsIndicator> ("Target").transform;
			target.position = new Vector3 (10f, 2f, 0f);
			// The player stays at the origin, so (10, 2, 0) counts as near and its marker sits
			// over it at y + 400 = 402.
			Frames (2, 0.1f);
			Transform marker = GameObject.Find ("Marker(Clone)").transform;
			Assert.Equal (Color.green, marker.GetComponent<Renderer> ().material.color);
			Assert.Equal (new Vector3 (10f, 402f, 0f), marker.position);
			// At 100 units away the marker stops 25 units from the player along x, at (25, 400,
			// 0).
			target.position = new Vector3 (100f, 0f, 0f);
			Engine.Frame (0.1f);
			Assert.Equal (new Vector3 (25f, 400f, 0f), marker.position);
			// The marker clone is expected to go as soon as the target is disabled, with no frame
			// in between, and to come back within two frames of enabling it again.
			target.gameObject.SetActive (false);
			Assert.Null (GameObject.Find ("Marker(Clone)"));
			target.gameObject.SetActive (true);
			Frames (2, 0.1f);
			Assert.NotNull (GameObject.Find ("Marker(Clone)"));
		}

		[Fact]
		public void ChaserMarkerFollowsTheLivingChaserAndIsParkedWhileItIsDead ()
		{
			MainCharacter chaser = Add<MainCharacter> ("Chaser");
			chaser.transform.position = new Vector3 (3f, 0f, 4f);
			Transform marker = Add<AIMiniMapIndicator> ("Marker").transform;
			marker.GetComponent<AIMiniMapIndicator> ().linkedCharacter = chaser;
			Engine.Frame (0.1f);
			Assert.Equal (new Vector3 (3f, 400f, 4f), marker.position);
			chaser.Die ();
			Engine.Frame (0.1f);
			// While the chaser is dead its marker is parked at TOO_FAR_POSITION rather than
			// destroyed, and it follows again after Resurrect.
			Assert.Equal (BasicDefines.TOO_FAR_POSITION, marker.position);
			chaser.Resurrect (true, new Vector3 (8f, 0f, 8f));
			Engine.Frame (0.1f);
			Assert.Equal (new Vector3 (8f, 400f, 8f), marker.position);
		}

		[Fact]
		public void AvoidPoliceMissionStartsOnThePlayersContactAndFinishes4sAfterTheLastChaserDies ()
		{
			CharacterManager cm = City ();
			InGameHudManagerExtended hud = Hud ();
			GenericAvoidPoliceMission mission = Add<GenericAvoidPoliceMission> ("Mission");
			for (int i = 0; i < 2; i++)
			{
				MainCharacter chaser = Add<MainCharacter> ("Chaser");
				chaser.gameObject.AddComponent<NavMeshAgent> ();
				mission.enemyList.Add (chaser);
			}
			ContactTrigger trigger = Add<ContactTrigger> ("Trigger");
			trigger.linkedMission = mission;
			trigger.linkedObject = mission.gameObject;
			Engine.Frame (1f);
			// A collider that is not the main character's must not start the mission.
			trigger.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("Stranger"));
			Engine.Frame (1f);
			Assert.False (mission.working);
			cm.mainCharacter.transform.position = new Vector3 (5f, 0f, 5f);
			trigger.gameObject.SendMessage ("OnTriggerEnter", cm.mainCharacter.GetComponent<Collider> ());
			Frames (2, 1f);
			// The second chaser is checked to show that every entry in enemyList is activated and
			// set to chase the player.
			Assert.True (mission.enemyList [1].gameObject.activeSelf && mission.enemyList [1].playerOwnChaseMode && cm.specialSirenSituation);
			Assert.Equal ("2 ASSASSINS STILL ALIVE!", hud.MissionInformationText);
			// The first chaser's navmesh destination is the player's position, (5, 0, 5).
			Assert.Equal (new Vector3 (5f, 0f, 5f), mission.enemyList [0].GetComponent<NavMeshAgent> ().destination);
			mission.enemyList [0].Die ();
			mission.enemyList [1].Die ();
			// Five 1 s frames after both deaths the mission is still running; the sixth frame ends
			// it, switching off the chasers, the siren and the HUD text.
			Frames (5, 1f);
			Assert.True (mission.working);
			Engine.Frame (1f);
			Assert.False (mission.working || mission.enemyList [0].gameObject.activeSelf || cm.specialSirenSituation);
			Assert.Equal (string.Empty, hud.MissionInformationText);
		}

		[Fact]
		public void RenderToTextureDrawsCameraAIntoTheRawImageAndParksCameraB ()
		{
			RawImage image = Add<RawImage> ("Screen");
			RTTManager rtt = image.gameObject.AddComponent<RTTManager> ();
			rtt.camera_A = Add<Camera> ("A");
			rtt.camera_B = Add<Camera> ("B");
			Engine.Frame (0.1f);
			// One frame is enough for the image to be enabled and showing a 1024 × 512 texture.
			Assert.True (image.enabled && image.texture.width == 1024 && image.texture.height == 512);
			Assert.Same (rtt.camera_A.targetTexture, image.texture);
			Assert.Equal (BasicDefines.TOO_FAR_POSITION, rtt.camera_B.transform.position);
		}

		[Fact]
		public void RandomPointIsOnTheGroundWithinRange ()
		{
			// The result lies on the ground (y 0) within 10 units of the centre dropped to that
			// height, (50, 0, -20).
			Assert.True (RandomPointOnNavMesh.RandomPoint (new Vector3 (50f, 3f, -20f), 10f, out Vector3 p));
			Assert.True (p.y == 0f && Vector3.Distance (p, new Vector3 (50f, 0f, -20f)) <= 10f);
		}

		[Fact]
		public void VideoAdIsInitializedThenShown ()
		{
			StringWriter log = new StringWriter ();
			// Console output is captured so that the ad call's log line can be searched.
			TextWriter console = Console.Out;
			Console.SetOut (log);
			Add<SpecialFunctions> ("Ads");
			SpecialFunctions.SPECIAL_FUNCTIONS.PlayVideo ();
			Console.SetOut (console);
			Assert.Contains ("Appodeal: show ad types 127: shown", log.ToString ());
		}
	}
}
