using System.Collections.Generic;

namespace ZENVOVIK
{
	/// <summary>
	/// What the game keeps between sessions.
	/// </summary>
	public class ConfigParameters
	{
		public int actualTotalCash = 0;
		public List<int> unlockedWeapons = new List<int>();
	}
}
