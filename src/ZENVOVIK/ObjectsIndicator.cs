/*
 * Shows this object as a green minimap marker, clamped to a 25 unit ring around the main character
 * when the object is farther away. The marker is built from MiniMap's enemy prefab on the first
 * Update after MINI_MAP exists, and is positioned from the next frame on.
 */
using UnityEngine;
using DATG.OneClickCarCreator;

namespace ZENVOVIK
{
	public class ObjectsIndicator : MonoBehaviour 
	{
		private GameObject objectIndicator;


		private void Update()
		{		
			if (MiniMap.MINI_MAP) 
			{
				if (objectIndicator == null) 
				{
					objectIndicator = Instantiate (MiniMap.MINI_MAP.GenericMiniMapArrowForEnemiesPrefab);

					objectIndicator.transform.parent = BasicFunctions.CreateContainerIfNotExists ("_AI_INDICATORS").transform;

					objectIndicator.GetComponent<Renderer> ().material.color = Color.green;
				} 
				else 
				{
					Transform actualCar = CharacterManager.CHARACTER_MANAGER.GetActualMainCharacterTransform();
					objectIndicator.transform.rotation = Quaternion.Euler (0f, -180f + this.transform.eulerAngles.y, 0f);

					float maxRadius = 25f;
					if (Vector3.Distance (this.transform.position, actualCar.position) < maxRadius) 
					{
						objectIndicator.transform.position = this.transform.position + 400f * Vector3.up;
					} 
					else 
					{
						// Outside the radius the marker sits 25 units from the character toward
						// the object; an object 100 units east gives a marker 25 units east of the
						// character, 400 above the object's height.
						Vector3 dir = (this.transform.position - actualCar.position).normalized;

						Vector3 p = actualCar.position + maxRadius * dir;
						p.y = this.transform.position.y + 400f;

						objectIndicator.transform.position = p;
					}
				}
			}
		}

		/// <summary>
		/// The marker goes with this object; Update makes a new one if it comes back.
		/// </summary>
		private void OnDisable()
		{
			if (objectIndicator) 
			{
				Destroy (objectIndicator);
				objectIndicator = null;
			}
		}
	}
}
