// Stand-in for the Unity engine's object model: objects, game objects, components, transforms and behaviours.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Destroyed { get { return destroyed; } }

		// A missing or destroyed object counts as false.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.Destroyed;
		}

		// Clones a game object, or a component's game object, with its children and components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub, unlike Unity, which gives the clone
			// that rotation.
			var component = original as Component;
			var source = component != null ? component.gameObject : (GameObject)original;
			var clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			Host.Wake(clone);
			return component == null ? clone : (Object)clone.components[source.components.IndexOf(component)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// Inactive children are searched too in this stub, unlike Unity, which by default
			// returns only components on active game objects.
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Clone(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			foreach (var component in components.Skip(1))
			{
				clone.components.Add(component.CloneTo(clone));
			}
			foreach (var child in transform.children)
			{
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool Destroyed { get { return gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		// Field values are copied.
		internal Component CloneTo(GameObject owner)
		{
			var clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			return clone;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				// The local position is kept, so the world position shifts, unlike Unity, which
				// keeps the world position when the parent is set.
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		// World position: children follow their parent.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool woken;
		internal bool started;
	}
}
