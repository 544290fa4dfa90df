using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	/// <summary>
	/// Writes the mission and race information to its "MissionInformation" and "RaceInformation"
	/// boards.
	/// </summary>
	public class InGameHudManagerExtended : MonoBehaviour 
	{
		private CartoonScoreBoard2D MissionInformation;
		private CartoonScoreBoard2D RaceInformation;

		private float raceInformationCounter;

		private void Awake()
		{
			// Set in Awake so other scripts can reach it from their Start. A later instance
			// replaces it.
			INGAME_HUD_MANAGER_EXTENDED = this;
		}

		private void Start()
		{
			// The boards are looked up by name among the children in Start, so they must be
			// children by the first frame.
			MissionInformation = BasicFunctions.GetTransformInChildsByName (this.transform, "MissionInformation").GetComponent<CartoonScoreBoard2D>();
			RaceInformation = BasicFunctions.GetTransformInChildsByName (this.transform, "RaceInformation").GetComponent<CartoonScoreBoard2D>();
		}

		private void Update()
		{
			// The race information is cleared once its seconds run out.
			if (raceInformationCounter > 0f) 
			{
				raceInformationCounter -= Time.deltaTime;
				if (raceInformationCounter <= 0f) 
				{
					RaceInformation.SetText (string.Empty);
				}
			}
		}

		public string MissionInformationText
		{
			get { return MissionInformation.text; }
			set { MissionInformation.SetText (value); }
		}

		public void ShowNewRaceInformation(string text, float seconds)
		{
			RaceInformation.SetText (text);
			// A zero or negative time leaves the text shown, because Update only counts down a
			// positive counter.
			raceInformationCounter = seconds;
		}

		public static InGameHudManagerExtended INGAME_HUD_MANAGER_EXTENDED = null;
	}
}
