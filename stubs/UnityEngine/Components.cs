// Stand-in for the Unity engine's built-in components: camera, GUI texts and textures, 2D physics bodies and colliders, renderers, animator.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// An orthographic camera whose aspect is the screen's.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 point)
		{
			var centre = transform.position;
			return new Vector3((point.x - centre.x) / (2 * orthographicSize * aspect) + 0.5f, (point.y - centre.y) / (2 * orthographicSize) + 0.5f, point.z - centre.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			var centre = transform.position;
			return new Vector3(centre.x + (point.x - 0.5f) * 2 * orthographicSize * aspect, centre.y + (point.y - 0.5f) * 2 * orthographicSize, centre.z + point.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, point.z));
		}
	}

	// Placed by its transform's position in viewport units.
	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		private Material ownMaterial;

		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
	}

	public class GUITexture : Behaviour
	{
		// In screen pixels.
		public Rect pixelInset;

		/// <summary>
		/// Tests the inset alone; Unity also offsets it by the transform's viewport position, which
		/// this stub ignores.
		/// </summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class GUISkin : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	/// <summary>
	/// No mass or gravity here: Host only moves the body by its velocity, while a default Unity
	/// Rigidbody2D also falls under gravity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Renderer : Component
	{
		// The drawn size, centred on the transform.
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools;

		public void SetBool(string name, bool value)
		{
			(bools ?? (bools = new Dictionary<string, bool>()))[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools != null && bools.TryGetValue(name, out var value) && value;
		}
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}
}
