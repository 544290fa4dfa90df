using UnityEngine;

namespace ZENVOVIK
{
	public class SceneManager : MonoBehaviour 
	{
		/// <summary>
		/// With Scene_Map as SceneConnector's previous level, the weapon screen shows its back
		/// button.
		/// </summary>
		public enum SceneType
		{
			Scene_MainMenu,
			Scene_Map
		}
	}
}
