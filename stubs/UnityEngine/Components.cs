// Stands in for the Unity engine: the built-in components, which draw, move and sound nothing.
using System;

namespace UnityEngine
{
	public class Material
	{
		public Color color;

		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		private Material own;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material { get { return own ?? (own = new Material ()); } }
	}

	public class Collider : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;

		public bool isKinematic;

		public Vector3 velocity;

		/// <summary>
		/// Adds the velocity that the force gives the body in one second; nothing moves.
		/// </summary>
		public void AddForce (Vector3 force)
		{
			velocity = velocity + force * (1f / mass);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName (string stateName)
		{
			return name == stateName;
		}
	}

	/// <summary>
	/// Holds the state last crossfaded to; transitions take no time.
	/// </summary>
	public class Animator : Behaviour
	{
		private string stateName = string.Empty;

		public void StopPlayback ()
		{
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo { name = stateName };
		}

		public bool IsInTransition (int layerIndex)
		{
			return false;
		}

		public void CrossFade (string stateName, float transitionDuration)
		{
			this.stateName = stateName;
		}
	}

	/// <summary>
	/// Keeps its destination; the agent itself does not move.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float stoppingDistance, speed;

		public bool updateRotation, updatePosition, hasPath;

		public Vector3 destination;

		public float remainingDistance { get { return hasPath ? Vector3.Distance (transform.position, destination) : 0f; } }

		public bool isOnNavMesh { get { return NavMesh.SamplePosition (transform.position, out NavMeshHit hit, 0.1f, NavMesh.AllAreas); } }

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		/// <summary>
		/// The walkable ground is the plane y = 0: its point under or over the source, when it
		/// lies within maxDistance.
		/// </summary>
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit.position = new Vector3 (sourcePosition.x, 0f, sourcePosition.z);
			return Math.Abs (sourcePosition.y) <= maxDistance;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum RenderTextureFormat
	{
		Default
	}

	public enum RenderTextureReadWrite
	{
		Default
	}

	public class RenderTexture : Texture
	{
		public RenderTexture (int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Frees the texture's video memory; nothing is drawn here, so there is none to free.
		/// </summary>
		public void Release ()
		{
		}
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}
