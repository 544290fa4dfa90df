using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	/// <summary>
	/// Knows the player's character, the car being driven and the kills.
	/// </summary>
	public class CharacterManager : MonoBehaviour 
	{
		public MainCharacter mainCharacter;

		/// <summary>
		/// The car being driven; null on foot.
		/// </summary>
		public GenericVehicleController drivedCar;

		public bool specialSirenSituation;

		public int actualKills;

		private void Awake()
		{
			CHARACTER_MANAGER = this;
		}

		public Transform GetActualMainCharacterTransform()
		{
			if (drivedCar) 
			{
				return drivedCar.transform;
			}
			return mainCharacter.transform;
		}

		/// <summary>
		/// -1 on foot.
		/// </summary>
		public int GetActualDrivedCarIndex()
		{
			if (drivedCar) 
			{
				return drivedCar.index;
			}
			return -1;
		}

		public void NewKill()
		{
			actualKills++;
		}

		public static CharacterManager CHARACTER_MANAGER = null;
	}
}
