// Stand-in for the Unity engine's components that the game's scripts call: cameras, colliders and
// physics queries on one plane shared by screen and world, bodies, renderers, animation and audio.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			// Keeps the screen point's x and y as the ray origin, unlike Unity, which projects the
			// point through the camera.
			return new Ray(new Vector3(position.x, position.y, transform.position.z));
		}
	}

	// A collider is a box of this size centred on its object, for 3D and 2D alike.
	public abstract class ColliderShape : Behaviour
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal bool Contains(Vector3 point)
		{
			Vector3 centre = transform.position;
			return System.Math.Abs(point.x - centre.x) <= size.x / 2f && System.Math.Abs(point.y - centre.y) <= size.y / 2f;
		}

		internal bool Overlaps(ColliderShape other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2f && System.Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2f;
		}
	}

	public class Collider : ColliderShape
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Collider2D : ColliderShape
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Under(ray.origin, false) as Collider };
			return hitInfo.collider != null;
		}

		// The enabled collider under a point nearest the camera, leaving out one that holds a camera.
		internal static ColliderShape Under(Vector3 point, bool with2D)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Camera>() == null)
				.SelectMany(o => o.GetComponents<ColliderShape>())
				.Where(c => c.enabled && (with2D || c is Collider) && c.Contains(point))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}
	}

	public class Rigidbody : Component
	{
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public bool freezeRotation;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		/// <summary>
		/// Ignores rect and pivot, unlike Unity, where they choose the texture area and the
		/// sprite's pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	// Play() makes isPlaying true for the clip's length.
	public class Animation : Behaviour
	{
		public float length = 1f;
		float end = -1f;

		public bool isPlaying
		{
			get { return Time.time < end; }
		}

		public void Play()
		{
			end = Time.time + length;
		}

		public void Stop()
		{
			end = -1f;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;
		bool playing;
		bool paused;
		float end;

		public bool isPlaying
		{
			get { return clip != null && playing && !paused && (loop || Time.time < end); }
		}

		public void Play()
		{
			playing = true;
			paused = false;
			end = Time.time + (clip == null ? 0f : clip.length);
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			paused = true;
		}

		public void UnPause()
		{
			paused = false;
		}
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
