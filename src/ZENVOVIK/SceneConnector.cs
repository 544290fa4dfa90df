using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Tells a scene which scene the player came from.
	/// </summary>
	public class SceneConnector : MonoBehaviour 
	{
		public SceneManager.SceneType previousLevel;

		private void Awake()
		{
			SCENE_CONNECTOR = this;
		}

		public static SceneConnector SCENE_CONNECTOR = null;
	}
}
