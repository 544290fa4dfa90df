using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// A HUD board that shows one text.
	/// </summary>
	public class CartoonScoreBoard2D : MonoBehaviour 
	{
		public string text = string.Empty;

		public void SetText(string newText)
		{
			text = newText;
		}
	}
}
