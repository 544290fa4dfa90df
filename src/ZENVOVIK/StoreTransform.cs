using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// A transform with the world position, rotation and scale it had when saved.
	/// </summary>
	public class StoreTransform
	{
		public Transform transform;
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale;
	}
}
