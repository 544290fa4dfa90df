/*
 * Drives a pedestrian that wanders on a NavMesh around basePosition, flees from nearby vehicles
 * and becomes a ragdoll when hit. Awake snapshots every bone's world transform, and Start
 * registers with CrowdGenerator and collects components. While alive, Update runs the wandering
 * and animation tick every 0.2 seconds; once dead, it plays out the ragdoll. OnTriggerEnter and
 * Die set the shared death fields (weAreDied, haveToDie, lastHitPosition, lastHitStrength) that
 * the next Update reads to launch the body. Resurrect restores the snapshot pose and clears the
 * death state.
 */
using UnityEngine;
using System.Collections.Generic;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class NewCityCrowd : GenericCharacter 
	{
		private GameObject Shadow;

		private Collider baseCollider;

		private NavMeshAgent meshAgent;


		public enum State
		{
			idle,
			walk,
			run,
			runScared
		}

		public State state;

		protected float agentSpeed;

		protected Animator actualAnimator;

		protected float counterBetweenStateChanges;

		protected float scaredCounter = 0f;

		protected float timeBetweenUpdates;

		protected enum CrowdType
		{
			animal,
			people
		}


		public List<AudioClip> screamList = new List<AudioClip>();

		public Vector3 basePosition = Vector3.zero;

		public bool disableForever;

		private Vector3 actualTarget = Vector3.zero;

		protected string actualAnimationName = string.Empty;

		protected CrowdType crowdType = CrowdType.people;

		/// <summary>
		/// Grace period in seconds after spawn during which ThereIsAVehicleNear is ignored; Update
		/// counts it down and clamps it at zero.
		/// </summary>
		protected float timeBeforeBeScared = 2f;


		private void Awake()
		{
			crowdType = CrowdType.people;


			GetAllBoneTransforms (this.transform);
		}

		private float lastHitStrength = 0f;

		private Vector3 lastHitPosition = Vector3.zero;

		private bool weAreDied = false;

		/// <summary>
		/// Frames left before the ragdoll starts; it is only read once weAreDied is set, and Die
		/// sets it to 1 so the next Update reaches 0.
		/// </summary>
		private int haveToDie = 4;

		/// <summary>
		/// Seconds before child rigidbodies are turned off again; Update raises it to 100 when the
		/// ragdoll starts.
		/// </summary>
		private float counterBeforeDisablingRagdoll = 1f;

		/// <summary>
		/// Filled once in Awake in depth-first order, root first; Resurrect and the ragdoll start
		/// both replay it.
		/// </summary>
		private List<StoreTransform> boneTransforms = new List<StoreTransform>();
		/// <summary>
		/// Recursively stores a SaveWorld snapshot of src and then of each child subtree, so the
		/// list covers the whole hierarchy.
		/// </summary>
		public void GetAllBoneTransforms(Transform src)
		{	
			boneTransforms.Add (src.SaveWorld());

			foreach (Transform child in src) 
			{
				GetAllBoneTransforms (child);
			}
		}

		private void Start()
		{
			CrowdGenerator.AICharacterList.Add (this);

			Shadow = BasicFunctions.GetTransformInChildsByName (this.transform, "BlobShadowProjector").gameObject;

			baseCollider = this.gameObject.GetComponent<Collider> ();


			actualAnimator = GetComponent<Animator> ();

			meshAgent = GetComponent<NavMeshAgent> ();

			// Random Flip X
			Vector3 ls = this.transform.localScale;
			// Random.Range(0, 100) on ints yields 0..99, so about half of the pedestrians get a
			// mirrored X scale.
			if (UnityEngine.Random.Range (0, 100) < 50) 
			{
				ls.x = -ls.x;
			}
			this.transform.localScale = ls;


			// Child rigidbodies stay off while alive so the animator, not physics, poses the
			// bones; Update turns them on only at death.
			BasicFunctions.DesactivateChildsRigidBody (this.transform);
			baseCollider.enabled = true;


			GenerateRandomTarget (50f);
			counterBetweenStateChanges = 0;
		}



		/// <summary>
		/// One random value is used for both X and Z, so the target lies on the diagonal through
		/// basePosition; with radius 50 and a roll of -20 it becomes basePosition + (-20, 0, -20).
		/// </summary>
		private void GenerateRandomTarget(float radius)
		{
			actualTarget = basePosition + UnityEngine.Random.Range (-radius, radius) * new Vector3 (1f, 0f, 1f);
		}


		private void OnTriggerEnter(Collider col)
		{
			if (!weAreDied) 
			{
				// Door detector colliders never count as hits.
				if (col.name != "DoorDetector_1" && col.name != "DoorDetector_2") 
				{
					PedestrianKiller pedestrianKiller = col.GetComponent<PedestrianKiller> ();
					if (pedestrianKiller) 
					{
						// This killer only counts while the main character is in a body attack; if
						// no main character exists, the check is skipped and the kill goes
						// through.
						if (pedestrianKiller.needsToLookCharacterState) 
						{
							if (MainCharacter.MAIN_CHARACTER) 
							{
								if (!MainCharacter.MAIN_CHARACTER.WeAreOnBodyAttack ()) 
								{
									return;
								}
							}
						}

						// play
						if (pedestrianKiller.GetComponent<AudioSource>()) 
						{
							pedestrianKiller.GetComponent<AudioSource> ().Play();
						}
						// Killer hits use strength 90 and always credit the kill with messages.
						Die (pedestrianKiller.transform.position, 90f,true, "OnTriggerEnter A");
					} 
					else 
					{
						GenericVehicleController cont = BasicFunctions.GetParentVehicleController (col.transform);
						if (cont) 
						{
							// Only vehicles faster than 6 kill; the kill is credited to the player
							// only when this is the car currently being driven.
							if (cont.CurrentSpeed > 6f) 
							{
								bool carIsDriven = (cont.index == CharacterManager.CHARACTER_MANAGER.GetActualDrivedCarIndex ());
								Die (cont.transform.position, 40f, carIsDriven, "OnTriggerEnter B");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when already dead. Sound and blood are always attempted. HUD taunts, +10
		/// race timer, kill counters and NewKill happen only when showMessages is true and a
		/// CrowdGenerator exists. The ragdoll launch itself is deferred to Update through
		/// haveToDie.
		/// </summary>
		public void Die(Vector3 lastHit, float hitStrength, bool showMessages, string zone)
		{
			if (!weAreDied) 
			{						
				if (screamList.Count > 0) 
				{
					GetComponent<AudioSource> ().PlayOneShot (screamList [UnityEngine.Random.Range (0, screamList.Count)]);
				}

				if (CrowdGenerator.CROWD_GENERATOR) 
				{
					CrowdGenerator.CROWD_GENERATOR.ShowNewBlood (this.transform.position - 0.5f*Vector3.up, true);



					if (showMessages) 
					{										
						// Random.Range(0, 4) on ints returns 0..3, one value per taunt.
						switch (UnityEngine.Random.Range (0, 4)) 
						{
							case 0:
								InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.ShowNewRaceInformation ("That was amazing...", 2f);
								break;
							case 1:
								InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.ShowNewRaceInformation ("Get away from me or Die... Haha", 2f);
								break;
							case 2:
								InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.ShowNewRaceInformation ("Haha.. I am having fun", 2f);
								break;
							case 3:
								InGameHudManagerExtended.INGAME_HUD_MANAGER_EXTENDED.ShowNewRaceInformation ("Awesomeness...", 2f);
								break;

						}

						ConfigParameters cp = ConfigSaver.CONFIG_SAVER.parameters;
						cp.actualTotalCash = cp.actualTotalCash;

						CarManagerExtended.CAR_MANAGER_EXTENDED.raceTimer += 10;

						switch (crowdType) 
						{
						case CrowdType.people:
							CarManagerExtended.CAR_MANAGER_EXTENDED.actualKilledPeople += 1;
							break;
						case CrowdType.animal:
							CarManagerExtended.CAR_MANAGER_EXTENDED.actualKilledAnimals += 1;
							break;
						}

						CharacterManager.CHARACTER_MANAGER.NewKill ();
					}
				}

				weAreDied = true;
				// Set to 1 so Update's decrement hits 0 on the next frame and launches the ragdoll
				// exactly once; later frames take it below zero.
				haveToDie = 1;
				lastHitPosition = lastHit;
				lastHitStrength = hitStrength;

				counterBeforeDisablingRagdoll = 1f;
			}
		}


		/// <summary>
		/// The agent is switched off while bones and root are moved and switched on at the end.
		/// Every bone returns to its Awake snapshot, which includes the root, so the current root
		/// position is saved first and put back afterwards; the body revives where it fell.
		/// </summary>
		public override void Resurrect (bool forcePosition, Vector3 forcedPosition)
		{
			meshAgent.enabled = false;
			Vector3 lp = this.transform.position;
			actualAnimator.StopPlayback ();
			BasicFunctions.DesactivateChildsRigidBody (this.transform);
			this.gameObject.GetComponent<Collider> ().enabled = true;
			Shadow.SetActive (true);
			weAreDied = false;

			for (int i = 0; i < boneTransforms.Count; i++) 
			{
				boneTransforms [i].transform.LoadWorld (boneTransforms [i]);
			}
			this.transform.position = lp;
			state = State.idle;
			GenerateRandomTarget (50f);
			meshAgent.enabled = true;
			actualAnimator.enabled = true;
		}


		public void ThereIsAVehicleNear(GenericVehicleController carController)
		{
			if (!weAreDied) 
			{
				if (timeBeforeBeScared <= 0f) 
				{
					state = State.runScared;
					// The flee target is 50 units from basePosition on the side away from the car;
					// a car due east on level ground gives basePosition + (-50, 0, 0).
					// scaredCounter gets an int roll of 9..21 seconds.
					Vector3 a = (carController.transform.position - this.transform.position).normalized;
					actualTarget = basePosition + a * -50f;
					scaredCounter = UnityEngine.Random.Range (9, 22);
				}
			}
		}


		private void Update()
		{
			// These components are resynced every frame from weAreDied, so Die only needs to flip
			// the flag; meshAgentActivable also gates the agent.
			actualAnimator.enabled = !weAreDied;
			this.gameObject.GetComponent<Collider> ().enabled = !weAreDied;
			meshAgent.enabled = !weAreDied && meshAgentActivable;
			Shadow.SetActive (!weAreDied);

			if (weAreDied) 
			{
				// Temporal..
				if (Debug.isDebugBuild && Input.GetKeyDown (KeyCode.R)) 
				{
					Resurrect (false, Vector3.zero);
				}

				haveToDie--;
				// Ragdoll start: the pose is reset to the Awake snapshot, with the root position
				// kept, before rigidbodies turn on, so physics starts from a clean skeleton.
				if (haveToDie == 0) 
				{
					this.gameObject.GetComponent<Collider> ().enabled = false;

					Vector3 lp = this.transform.position;

					for (int i = 0; i < boneTransforms.Count; i++) 
					{
						boneTransforms [i].transform.LoadWorld (boneTransforms [i]);
					}
					this.transform.position = lp;
					BasicFunctions.ActivateChildsRigidBody (this.transform);
				}

				if (haveToDie == 0) 
				{
					// Every child rigidbody gets mass 10 and a push away from the hit point of 40
					// times the strength: 3600 for a killer hit (90) and 1600 for a vehicle (40).
					Vector3 dir = (this.transform.position - lastHitPosition).normalized;

					foreach (Rigidbody r in this.transform.GetComponentsInChildren<Rigidbody> ()) 
					{
						r.mass = 10f;
						r.AddForce (40f * lastHitStrength * dir);
					}
					// Raising it here, before the check below, keeps physics on for about 100
					// seconds instead of the 1 second set in Die.
					counterBeforeDisablingRagdoll = 100f;
				}

				if (counterBeforeDisablingRagdoll <= 0f) 
				{
					BasicFunctions.DesactivateChildsRigidBody (this.transform);
				}

				counterBeforeDisablingRagdoll -= Time.deltaTime;
				// Dead pedestrians skip all the wandering logic below.
				return;
			}

			if (Debug.isDebugBuild && Input.GetKeyDown (KeyCode.K)) 
			{
				Die (this.transform.position + 2f*transform.forward, 40f, true, "KeyCode K");
			}


			// Read before this tick changes state, so the cross-fade test compares against what is
			// currently playing.
			AnimatorStateInfo actualAnimatorState = actualAnimator.GetCurrentAnimatorStateInfo(0);

			// The AI tick runs at most once every 0.2 seconds, not every frame.
			if (timeBetweenUpdates <= 0f) 
			{
				timeBetweenUpdates = 0.2f;

				if (actualAnimator && meshAgent.isActiveAndEnabled) 
				{
					CatchAnimationsAndPlayerSpeed ();

					// The walk counts as ended with no path or within stopping distance; either
					// that or the int timer of 4..9 seconds re-rolls the state.
					bool ended = (!meshAgent.hasPath || (meshAgent.remainingDistance <= meshAgent.stoppingDistance));
					if (counterBetweenStateChanges <= 0f || ended) 
					{
						counterBetweenStateChanges = UnityEngine.Random.Range (4, 10);

						// A runScared pedestrian is re-rolled only once its path ends, so it keeps
						// fleeing until it arrives.
						if (state == State.idle || state == State.walk || state == State.run || ended) 
						{
							// With an int roll of 0..99, values below 40 give idle and the rest
							// give walk; e.g. 72 picks walk, and a new target is drawn either way.
							float r = UnityEngine.Random.Range (0, 100);

							if (r < 40f) 
							{
								state = State.idle;
							} 
							else if (r < 100f) 
							{
								state = State.walk;
							} 
							else 
							{
								state = State.run;
							}

							GenerateRandomTarget (50f);
						}
					}

					if (meshAgent.isOnNavMesh && meshAgent.isActiveAndEnabled) 
					{
						meshAgent.updateRotation = true;
						meshAgent.updatePosition = true;

						meshAgent.speed = agentSpeed;
						meshAgent.SetDestination (actualTarget);
					}


					if (actualAnimationName.Length > 0) 
					{						
						// Cross-fades only when not already in, or blending toward, that state, so
						// the 0.2 s tick does not restart the clip.
						if (!actualAnimator.IsInTransition(0)) 
						{
							if (!actualAnimatorState.IsName (actualAnimationName)) 
							{
								actualAnimator.CrossFade (actualAnimationName, 0.2f);
							}
						}
					}
				}
				else
				{
					// Without an animator or an active agent, the pedestrian is held idle.
					agentSpeed = 0f;
					actualAnimationName = "Idle_Combat_Base";
					state = State.idle;


					if (actualAnimationName.Length > 0) 
					{						
						if (!actualAnimator.IsInTransition(0)) 
						{
							if (!actualAnimatorState.IsName (actualAnimationName)) 
							{
								actualAnimator.CrossFade (actualAnimationName, 0.2f);
							}
						}
					}
				}
			}

			counterBetweenStateChanges -= Time.deltaTime;
			scaredCounter -= Time.deltaTime;
			timeBetweenUpdates -= Time.deltaTime;

			timeBeforeBeScared -= Time.deltaTime;
			if (timeBeforeBeScared <= 0f) 
			{
				timeBeforeBeScared = 0f;
			}
		}

		/// <summary>
		/// Maps state to agent speed and animator state name for the current tick; runScared also
		/// drops back to run once scaredCounter has run out.
		/// </summary>
		protected void CatchAnimationsAndPlayerSpeed()
		{
			switch (state) 
			{
				case State.idle:
					{						
						agentSpeed = 0f;
						actualAnimationName = "Idle_Combat_Base";
						break;
					}

				case State.walk:
					{				
						agentSpeed = 1f;
						actualAnimationName = "Move_Walk225";
						break;
					}

				case State.run:
					{		
						agentSpeed = 6f;
						actualAnimationName = "Move_Sprint450";
						break;
					}

				case State.runScared:
					{		
						agentSpeed = 6f;
						actualAnimationName = "Move_Sprint450";

						if (scaredCounter <= 0f) 
						{
							state = State.run;
							scaredCounter = 0f;
						}
						break;
					}
			}
		}
	}
}
