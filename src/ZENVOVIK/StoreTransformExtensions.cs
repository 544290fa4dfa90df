using UnityEngine;

namespace ZENVOVIK
{
	public static class StoreTransformExtensions
	{
		/// <summary>
		/// Keeps the local scale, since Unity offers no settable world scale.
		/// </summary>
		public static StoreTransform SaveWorld(this Transform t)
		{
			return new StoreTransform { transform = t, position = t.position, rotation = t.rotation, localScale = t.localScale };
		}

		public static void LoadWorld(this Transform t, StoreTransform store)
		{
			t.position = store.position;
			t.rotation = store.rotation;
			t.localScale = store.localScale;
		}
	}
}
