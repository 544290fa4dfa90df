/*
 * Base class for the tests: its constructor resets shared state, and its helpers build the objects
 * the game scripts expect. xUnit creates a new instance for each test, so the constructor runs
 * before every test. It clears the engine scene, turns off the debug build flag, sets every public
 * static field whose type is its own declaring class back to null, empties the crowd list and
 * deletes the saved config, so no singleton or file carries over between tests.
 */
global using System;
global using UnityEngine;
global using DATG.OneClickCarCreator;
global using Xunit;
global using ZENVOVIK;
using System.IO;
using System.Linq;
using System.Reflection;

// The scripts keep static singletons.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Zenvovik.Tests
{
	/// <summary>
	/// Each test starts from an empty scene, no singletons and no saved config.
	/// </summary>
	public abstract class Scene
	{
		protected Scene ()
		{
			Engine.Clear ();
			Debug.isDebugBuild = false;
			// Constants are skipped because SetValue cannot assign them.
			foreach (FieldInfo f in typeof (MiniMap).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Public | BindingFlags.Static)).Where (f => f.FieldType == f.DeclaringType && !f.IsLiteral))
			{
				f.SetValue (null, null);
			}
			CrowdGenerator.AICharacterList.Clear ();
			File.Delete (Path.Combine (Application.persistentDataPath, "config.json"));
		}

		protected static GameObject Make (string name, GameObject parent = null)
		{
			GameObject g = new GameObject (name);
			// A null parent leaves the object at the scene root.
			g.transform.parent = parent?.transform;
			return g;
		}

		protected static T Add<T> (string name, GameObject parent = null) where T : Component, new()
		{
			return Make (name, parent).AddComponent<T> ();
		}

		protected static CharacterManager City ()
		{
			CharacterManager cm = Add<CharacterManager> ("CharacterManager");
			cm.mainCharacter = Add<MainCharacter> ("MainCharacter");
			cm.mainCharacter.gameObject.AddComponent<Collider> ();
			return cm;
		}

		protected static GenericVehicleController Car (CharacterManager cm, Vector3 position, float speed)
		{
			GenericVehicleController car = Add<GenericVehicleController> ("Car");
			car.transform.position = position;
			// The car moves along +x at the given speed, and it becomes drivedCar, so the last Car
			// call wins.
			car.gameObject.AddComponent<Rigidbody> ().velocity = new Vector3 (speed, 0f, 0f);
			car.gameObject.AddComponent<Collider> ();
			cm.drivedCar = car;
			return car;
		}

		protected static NewCityCrowd Pedestrian (Vector3 position)
		{
			GameObject p = Make ("Pedestrian");
			p.transform.position = position;
			// The child Bone carries the only Rigidbody in the pedestrian, which tests read as
			// GetComponentsInChildren<Rigidbody> () [0].
			Make ("BlobShadowProjector", p);
			GameObject bone = Make ("Bone", p);
			bone.AddComponent<Rigidbody> ();
			bone.AddComponent<Collider> ();
			p.AddComponent<Collider> ();
			p.AddComponent<Animator> ();
			p.AddComponent<NavMeshAgent> ();
			p.AddComponent<AudioSource> ();
			NewCityCrowd crowd = p.AddComponent<NewCityCrowd> ();
			crowd.basePosition = position;
			return crowd;
		}

		protected static InGameHudManagerExtended Hud ()
		{
			InGameHudManagerExtended hud = Add<InGameHudManagerExtended> ("Hud");
			// The HUD boards are children named MissionInformation and RaceInformation.
			Add<CartoonScoreBoard2D> ("MissionInformation", hud.gameObject);
			Add<CartoonScoreBoard2D> ("RaceInformation", hud.gameObject);
			return hud;
		}

		protected static void Frames (int count, float deltaTime)
		{
			for (int i = 0; i < count; i++)
			{
				Engine.Frame (deltaTime);
			}
		}
	}
}
