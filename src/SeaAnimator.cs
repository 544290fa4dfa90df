/*
 * Scrolls the material's main texture offset by movementVector per second; at 0.02 the texture
 * shifts one full tile every 50 seconds.
 */
using UnityEngine;

public class SeaAnimator : MonoBehaviour 
{
	public Vector2 movementVector = new Vector2 (0.02f, 0.02f);

	private Vector2 actualOffset = Vector2.zero;

	void Start () 
	{
	}

	void Update () 
	{
		actualOffset.x += movementVector.x * Time.deltaTime;
		actualOffset.y += movementVector.y * Time.deltaTime;
		GetComponent<Renderer> ().material.mainTextureOffset = actualOffset;
	}
}
