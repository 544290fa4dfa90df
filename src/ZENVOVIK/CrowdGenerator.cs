using UnityEngine;
using System.Collections.Generic;

namespace ZENVOVIK
{
	/// <summary>
	/// Keeps the pedestrians, spills their blood and warns them of the driven car.
	/// </summary>
	public class CrowdGenerator : MonoBehaviour 
	{
		public GameObject bloodPrefab;

		/// <summary>
		/// Pedestrians nearer than this to the driven car are told of it.
		/// </summary>
		public float vehicleNearRadius = 20f;

		public static List<NewCityCrowd> AICharacterList = new List<NewCityCrowd>();

		private void Awake()
		{
			CROWD_GENERATOR = this;
		}

		private void Update()
		{
			if (CharacterManager.CHARACTER_MANAGER && CharacterManager.CHARACTER_MANAGER.drivedCar) 
			{
				Transform car = CharacterManager.CHARACTER_MANAGER.drivedCar.transform;
				for (int i = 0; i < AICharacterList.Count; i++) 
				{
					if (Vector3.Distance (AICharacterList [i].transform.position, car.position) < vehicleNearRadius) 
					{
						AICharacterList [i].ThereIsAVehicleNear (CharacterManager.CHARACTER_MANAGER.drivedCar);
					}
				}
			}
		}

		/// <summary>
		/// A copy of bloodPrefab at position, turned at random about Y when randomRotation is set.
		/// </summary>
		public void ShowNewBlood(Vector3 position, bool randomRotation)
		{
			GameObject blood = Instantiate (bloodPrefab);
			blood.transform.position = position;
			if (randomRotation) 
			{
				blood.transform.rotation = Quaternion.Euler (0f, UnityEngine.Random.Range (0f, 360f), 0f);
			}
		}

		public static CrowdGenerator CROWD_GENERATOR = null;
	}
}
