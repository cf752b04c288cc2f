// Stand-in for the Unity engine (UnityEngine): the scene's objects, their components and transforms.
using System.Collections;
using System.Collections.Generic;
#pragma warning disable CS0660, CS0661 // == is Unity's null test; Equals stays reference equality

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool kept;

		internal virtual bool IsDestroyed()
		{
			return destroyed;
		}

		public static implicit operator bool(Object _object)
		{
			return !ReferenceEquals(_object, null) && !_object.IsDestroyed();
		}

		/// <summary>
		/// As in Unity, a destroyed object equals null.
		/// </summary>
		public static bool operator ==(Object _a, Object _b)
		{
			return ReferenceEquals(_a, _b) || (!_a && !_b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		public static void Destroy(Object _object)
		{
			// The flag takes effect at once, whereas Unity waits until the end of the frame. For a
			// component the flag has no effect, because a component's IsDestroyed looks only at
			// its object, whereas Unity removes the component.
			_object.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object _object)
		{
			_object.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string _name)
		{
			name = _name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal override bool IsDestroyed()
		{
			return destroyed || (!ReferenceEquals(transform.parent, null) && transform.parent.gameObject.IsDestroyed());
		}

		public void SetActive(bool _value)
		{
			// Only turning an object off sends a message here: turning it on sends no OnEnable,
			// unlike Unity.
			MonoBehaviour[] disabled = !_value && activeInHierarchy ? GetComponentsInChildren<MonoBehaviour>() : new MonoBehaviour[0];
			activeSelf = _value;
			foreach (MonoBehaviour b in disabled)
			{
				if (b.awoken && b.enabled)
					Engine.Send(b, "OnDisable", null);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not called here. It waits for the next Engine.Frame, whereas Unity calls it
			// during AddComponent on an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		/// <summary>
		/// The components of this object and of its active children, all the way down.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> _found) where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					_found.Add((T)c);
			}
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
					child.gameObject.Collect(_found);
			}
		}

		public static GameObject Find(string _name)
		{
			return Engine.objects.Find(g => g.name == _name && g.activeInHierarchy && g);
		}

		public static GameObject FindWithTag(string _tag)
		{
			return Engine.objects.Find(g => g.tag == _tag && g.activeInHierarchy && g);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		internal override bool IsDestroyed()
		{
			return gameObject.IsDestroyed();
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	/// <summary>
	/// Position and rotation are kept relative to the parent, so children move and turn with it.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void Rotate(Vector3 _axis, float _degrees)
		{
			localRotation = localRotation * Quaternion.AngleAxis(_degrees, _axis);
		}

		public Transform FindChild(string _name)
		{
			return children.Find(c => c.gameObject.name == _name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
