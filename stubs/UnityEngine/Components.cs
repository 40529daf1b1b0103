// Stand-in for Unity's renderers, text, particles, sound and colliders: no drawing, no sound output, no physics; what they show is their state.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		private Material shared;

		public Material material
		{
			get { return shared ?? (shared = new Material()); }
			set { shared = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float pitch = 1;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Move adds the whole motion to the position, with no collision, gravity or step-offset
		/// and no CollisionFlags returned, unlike Unity's CharacterController.
		/// </summary>
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}
}
