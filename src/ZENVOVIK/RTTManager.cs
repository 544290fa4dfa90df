/*
 * Routes camera_A into a 1024x512 render texture shown on this object's RawImage. Start creates
 * the texture and hides the image, and OnDestroy releases it.
 */
using DATG.OneClickCarCreator;
using UnityEngine;
using UnityEngine.UI;

namespace ZENVOVIK
{
	public class RTTManager : MonoBehaviour 
	{
		public Camera camera_A;
		public Camera camera_B;

		private float counter;

		private RenderTexture rtt;

		private RawImage image;


		public void Start () 
		{
			image = this.gameObject.GetComponent<RawImage>();


			rtt = new RenderTexture(1024,512,16,RenderTextureFormat.Default,RenderTextureReadWrite.Default);
			rtt.name = "OwnRTT";
			image.enabled = false;
		}

		public void Update () 
		{
			// counter starts at 0 and only decreases, so this runs every frame: camera_A renders
			// to the texture, camera_B is moved to TOO_FAR_POSITION and the image is shown.
			if (counter <= 0f) 
			{
				counter = 0f;

				if (camera_A) 
				{
					camera_A.targetTexture = rtt;
				}

				if (camera_B) 
				{
					camera_B.transform.position = BasicDefines.TOO_FAR_POSITION;
				}

				image.enabled = true;
				image.texture = rtt;
			}

			counter -= Time.deltaTime;

		}

		private void OnDestroy()
		{
			if (rtt) 
			{
				rtt.Release ();
			}
		}
	}
}
