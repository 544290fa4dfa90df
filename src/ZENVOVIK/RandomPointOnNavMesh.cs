/*
 * Tries up to 30 random points inside a sphere of the given range around center and returns the
 * first one that snaps to a NavMesh within 100 units; otherwise it returns false and Vector3.zero.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class RandomPointOnNavMesh : MonoBehaviour 
	{	
		public static bool RandomPoint(Vector3 center, float range, out Vector3 result) 
		{
			for (int i = 0; i < 30; i++)
			{
				Vector3 randomPoint = center + UnityEngine.Random.insideUnitSphere * range;
				NavMeshHit hit;
				if (NavMesh.SamplePosition(randomPoint, out hit, 100.0f, NavMesh.AllAreas))
				{
					result = hit.position;
					return true;
				}
			}

			result = Vector3.zero;
		 	return false;
		}
	}
}
