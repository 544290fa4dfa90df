// Replaces the OneClickCarCreator asset (DATG): only the helpers, vehicle and touch input that
// the game calls.
using System.Collections.Generic;
using UnityEngine;

namespace DATG.OneClickCarCreator
{
	public static class BasicFunctions
	{
		/// <summary>
		/// Depth-first search of the descendants by name; null when none has it.
		/// </summary>
		public static Transform GetTransformInChildsByName (Transform parent, string name)
		{
			foreach (Transform child in parent)
			{
				Transform found = child.name == name ? child : GetTransformInChildsByName (child, name);
				if (found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The object of that name, made at the root when missing.
		/// </summary>
		public static GameObject CreateContainerIfNotExists (string name)
		{
			GameObject container = GameObject.Find (name);
			return container ? container : new GameObject (name);
		}

		/// <summary>
		/// Descendants' rigidbodies kinematic and their colliders off; the root's own stay.
		/// </summary>
		public static void DesactivateChildsRigidBody (Transform root)
		{
			SetChildsPhysics (root, false);
		}

		public static void ActivateChildsRigidBody (Transform root)
		{
			SetChildsPhysics (root, true);
		}

		private static void SetChildsPhysics (Transform root, bool on)
		{
			foreach (Rigidbody body in root.GetComponentsInChildren<Rigidbody> ())
			{
				if (body.transform != root)
				{
					body.isKinematic = !on;
				}
			}
			foreach (Collider col in root.GetComponentsInChildren<Collider> ())
			{
				if (col.transform != root)
				{
					col.enabled = on;
				}
			}
		}

		/// <summary>
		/// The vehicle on this transform or its nearest parent.
		/// </summary>
		public static GenericVehicleController GetParentVehicleController (Transform t)
		{
			for (; t != null; t = t.parent)
			{
				GenericVehicleController controller = t.GetComponent<GenericVehicleController> ();
				if (controller)
				{
					return controller;
				}
			}
			return null;
		}
	}

	public static class BasicDefines
	{
		/// <summary>
		/// Far outside any map: where unused things are parked.
		/// </summary>
		public static readonly Vector3 TOO_FAR_POSITION = new Vector3 (-100000f, -100000f, -100000f);
	}

	public class GenericVehicleController : MonoBehaviour
	{
		public int index;

		public float CurrentSpeed { get { return GetComponent<Rigidbody> ().velocity.magnitude; } }
	}

	/// <summary>
	/// Touch buttons: a button exists once it has been pressed or released.
	/// </summary>
	public static class CrossPlatformInputManager
	{
		private static Dictionary<string, bool> buttons = new Dictionary<string, bool> ();

		public static bool ButtonExists (string name)
		{
			return buttons.ContainsKey (name);
		}

		public static bool GetButton (string name)
		{
			return buttons.TryGetValue (name, out bool held) && held;
		}

		public static void SetButtonDown (string name)
		{
			buttons [name] = true;
		}

		public static void SetButtonUp (string name)
		{
			buttons [name] = false;
		}
	}
}
