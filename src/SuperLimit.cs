/*
 * Component with empty Start and Update, so it adds no behavior.
 */
using UnityEngine;

public class SuperLimit : MonoBehaviour 
{
	#region MAIN_LOOP
	void Start () 
	{
	}

	void Update () 
	{
	}
	#endregion
}
