// Stand-in for the game engine: the components that the scripts read and set. No physics,
// rendering or sound: each keeps its values, and the host sets what the engine would.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class WheelCollider : Component
	{
		public float rpm;
		public float radius;
		public float motorTorque;
		public float brakeTorque;
		public float suspensionDistance;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture
	{
	}

	public class Material
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		// Host side: a collision with another object.
		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class NavMeshAgent : Component
	{
		public Vector3 destination { get; private set; }

		/// <summary>
		/// Keeps the destination; the stand-in finds no path.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}
