/*
 * Follows linkedObject every frame and tells linkedMission when a collider named "MainCharacter"
 * enters the trigger.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class ContactTrigger : MonoBehaviour 
	{	
		public GenericMission linkedMission;

		public GameObject linkedObject;

		private void OnTriggerEnter(Collider col)
		{
			if (col.name == "MainCharacter") 
			{
				linkedMission.ContactTriggerReached ();
			}
		}

		private void Update()
		{
			this.transform.position = linkedObject.transform.position;
		}
	}
}
