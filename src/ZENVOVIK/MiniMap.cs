/*
 * Keeps a minimap camera and a player arrow over the current main character. Start publishes the
 * instance as MINI_MAP and finds the MiniMapCamera child; Update waits for CharacterManager, then
 * moves both every frame.
 */
using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class MiniMap : MonoBehaviour 
	{
		public GameObject GenericMiniMapArrowWithFogPrefab;
		public GameObject GenericMiniMapArrowForEnemiesPrefab;


		private Transform MiniMapCamera;
		private GameObject playerIndicator;

		#region MAIN_LOOP
		void Start () 
		{
			MINI_MAP = this;
			MiniMapCamera = BasicFunctions.GetTransformInChildsByName (this.transform, "MiniMapCamera");
		}

		void Update () 
		{
			if (CharacterManager.CHARACTER_MANAGER) 
			{
				Transform actualCar = CharacterManager.CHARACTER_MANAGER.GetActualMainCharacterTransform ();

				// The arrow is created once, on first use, under the "_MAIN_PLAYER_INDICATORS"
				// container.
				if(playerIndicator == null)
				{
					playerIndicator = Instantiate (GenericMiniMapArrowWithFogPrefab);

					playerIndicator.transform.parent = BasicFunctions.CreateContainerIfNotExists ("_MAIN_PLAYER_INDICATORS").transform;
				}	
				playerIndicator.transform.position = new Vector3 (actualCar.position.x, 300f, actualCar.position.z);
				playerIndicator.transform.rotation = Quaternion.Euler (0f, -180f + actualCar.eulerAngles.y, 0f);

				Vector3 nposition = MiniMapCamera.position;
				nposition.x = actualCar.position.x;
				nposition.z = actualCar.position.z;
				MiniMapCamera.position = nposition;
				// Pitch 90 looks straight down, and following the car's yaw turns the map with the
				// player; the camera keeps its own height.
				MiniMapCamera.rotation = Quaternion.Euler (90f, actualCar.eulerAngles.y, 0f);
			}
		}
		#endregion

		public static MiniMap MINI_MAP = null;
	}
}
