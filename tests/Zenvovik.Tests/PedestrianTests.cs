/*
 * Covers pedestrian behaviour: wandering and animation, fleeing from the driven car, being killed
 * by cars or attacks, and the debug kill and resurrect keys. Pedestrian builds a body with a child
 * bone Rigidbody, and Dead reads the root collider, so a death counts only once the frame after
 * the hit has run. CityWithCrowd adds the HUD, car manager and crowd generator that scoring and
 * blood need.
 */
namespace Zenvovik.Tests
{
	public class PedestrianTests : Scene
	{
		/// <summary>
		/// After a frame, a dead pedestrian's root collider is off.
		/// </summary>
		private static bool Dead (NewCityCrowd pedestrian)
		{
			return !pedestrian.GetComponent<Collider> ().enabled;
		}

		private static CharacterManager CityWithCrowd ()
		{
			CharacterManager cm = City ();
			Hud ();
			Add<CarManagerExtended> ("CarManager");
			Add<CrowdGenerator> ("Crowd").bloodPrefab = Make ("Blood");
			return cm;
		}

		[Fact]
		public void WandersTowardADestinationNearBasePositionAndPlaysItsStatesAnimation ()
		{
			NewCityCrowd p = Pedestrian (new Vector3 (10f, 0f, 10f));
			Frames (2, 0.25f);
			Vector3 offset = p.GetComponent<NavMeshAgent> ().destination - p.basePosition;
			// An offset with equal x and z lies on a diagonal from basePosition, and 71 bounds its
			// length.
			Assert.True (offset.magnitude <= 71f && Math.Abs (offset.x - offset.z) < 1e-4f);
			string animation = p.state == NewCityCrowd.State.idle ? "Idle_Combat_Base" : "Move_Walk225";
			Assert.True (p.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (animation));
		}

		[Fact]
		public void FleesFromTheDrivenCarWithinTheRadiusButNotInItsFirst2s ()
		{
			CharacterManager cm = City ();
			Add<CrowdGenerator> ("Crowd");
			NewCityCrowd near = Pedestrian (Vector3.zero), far = Pedestrian (new Vector3 (-30f, 0f, 0f));
			Car (cm, new Vector3 (5f, 0f, 0f), 0f);
			// The frames total 0.1 + 1.7 = 1.8 s, still inside the car's first 2 s, so the
			// pedestrian must not flee yet.
			Engine.Frame (0.1f);
			Engine.Frame (1.7f);
			Assert.NotEqual (NewCityCrowd.State.runScared, near.state);
			// Two more 0.2 s frames bring the total to 2.2 s, past the 2 s limit.
			Frames (2, 0.2f);
			Assert.Equal (NewCityCrowd.State.runScared, near.state);
			// The car is at +5 x, so the pedestrian runs away along -x, 50 units from the origin.
			Assert.Equal (new Vector3 (-50f, 0f, 0f), near.GetComponent<NavMeshAgent> ().destination);
			// At 35 units from the car this pedestrian is outside the flee radius.
			Assert.NotEqual (NewCityCrowd.State.runScared, far.state);
		}

		[Fact]
		public void DrivenFastCarKillsAndScoresThenTheRagdollIsPushedAway ()
		{
			CharacterManager cm = CityWithCrowd ();
			NewCityCrowd p = Pedestrian (Vector3.zero);
			GenericVehicleController car = Car (cm, new Vector3 (-3f, 0f, 0f), 10f);
			Engine.Frame (0.1f);
			p.gameObject.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
			// Blood is expected under the pedestrian at y -0.5, and the kill sets the race timer
			// to 10 and adds one to both kill counters at once.
			Assert.Equal (new Vector3 (0f, -0.5f, 0f), GameObject.Find ("Blood(Clone)").transform.position);
			Assert.Equal (10f, CarManagerExtended.CAR_MANAGER_EXTENDED.raceTimer);
			Assert.Equal (1, CarManagerExtended.CAR_MANAGER_EXTENDED.actualKilledPeople);
			Assert.Equal (1, cm.actualKills);
			Engine.Frame (0.1f);
			Rigidbody bone = p.GetComponentsInChildren<Rigidbody> () [0];
			// A frame later the bone is no longer kinematic and moves toward +x, the direction of
			// the car's velocity.
			Assert.True (Dead (p) && !bone.isKinematic && bone.velocity.x > 0f);
		}

		[Fact]
		public void SlowCarsSpareUndrivenCarsDoNotScoreAndBodyAttackKillersNeedTheButton ()
		{
			CharacterManager cm = CityWithCrowd ();
			NewCityCrowd slowHit = Pedestrian (Vector3.zero), undrivenHit = Pedestrian (Vector3.zero), attacked = Pedestrian (Vector3.zero);
			// Car also sets drivedCar, so the later call makes the slow car the driven one and
			// leaves this one undriven.
			GenericVehicleController undriven = Car (cm, Vector3.zero, 10f);
			undriven.index = 1;
			GenericVehicleController slow = Car (cm, Vector3.zero, 6f);
			PedestrianKiller killer = Add<PedestrianKiller> ("Fist");
			killer.needsToLookCharacterState = true;
			Collider fist = killer.gameObject.AddComponent<Collider> ();
			Engine.Frame (0.1f);
			slowHit.gameObject.SendMessage ("OnTriggerEnter", slow.GetComponent<Collider> ());
			undrivenHit.gameObject.SendMessage ("OnTriggerEnter", undriven.GetComponent<Collider> ());
			attacked.gameObject.SendMessage ("OnTriggerEnter", fist);
			Engine.Frame (0.1f);
			// The undriven car going 10 still kills but adds no kill, the driven car at 6 does not
			// kill, and the fist waits for the BodyAttack button because needsToLookCharacterState
			// is set.
			Assert.True (!Dead (slowHit) && Dead (undrivenHit) && !Dead (attacked));
			Assert.Equal (0, cm.actualKills);
			CrossPlatformInputManager.SetButtonDown ("BodyAttack");
			attacked.gameObject.SendMessage ("OnTriggerEnter", fist);
			CrossPlatformInputManager.SetButtonUp ("BodyAttack");
			Engine.Frame (0.1f);
			Assert.True (Dead (attacked));
		}

		[Fact]
		public void KeyKKillsAndKeyRResurrectsOnlyInADebugBuild ()
		{
			NewCityCrowd p = Pedestrian (Vector3.zero);
			Engine.Frame (0.1f);
			// Outside a debug build K must do nothing.
			Engine.PressKey (KeyCode.K);
			Frames (2, 0.1f);
			Assert.False (Dead (p));
			Debug.isDebugBuild = true;
			Engine.PressKey (KeyCode.K);
			Frames (2, 0.1f);
			Assert.True (Dead (p));
			Debug.isDebugBuild = false;
			Engine.PressKey (KeyCode.R);
			Engine.Frame (0.1f);
			Assert.True (Dead (p));
			Debug.isDebugBuild = true;
			Engine.PressKey (KeyCode.R);
			Engine.Frame (0.1f);
			Assert.False (Dead (p));
			// After resurrecting, the ragdoll bone is kinematic again.
			Assert.True (p.GetComponentsInChildren<Rigidbody> () [0].isKinematic);
		}
	}
}
