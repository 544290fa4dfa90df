using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// The race timer and the kill counts of the city.
	/// </summary>
	public class CarManagerExtended : MonoBehaviour 
	{
		public float raceTimer;
		public int actualKilledPeople;
		public int actualKilledAnimals;

		private void Awake()
		{
			CAR_MANAGER_EXTENDED = this;
			// NewCityCrowd.Die reads the config.
			ConfigSaver.LoadIfNotExists ();
		}

		public static CarManagerExtended CAR_MANAGER_EXTENDED = null;
	}
}
