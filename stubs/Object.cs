/*
 * Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
 * Transform and RectTransform. It holds the objects of the running scenes; Engine sends them their
 * messages. Written from the game's calls, it neither draws nor simulates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return id;
		}

		public override string ToString()
		{
			return GetType().Name;
		}

		/// <summary>
		/// Destruction is immediate in this stub, unlike Unity, which destroys the object after the
		/// current frame's update.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go)
			{
				go.Remove();
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if ((object)o != null)
			{
				o.destroyed = true;
			}
		}

		/// <summary>
		/// Any object other than a GameObject comes back as the same instance here, whereas Unity's
		/// Instantiate returns a copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return original is GameObject go ? go.Clone(null) : original;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is GameObject go ? go.transform : ((Component)o).transform;
			while (t.parent != null)
			{
				t = t.parent;
			}
			t.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		readonly bool asset;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public GameObject(string name, params Type[] types) : this(name, false, types.Contains(typeof(RectTransform)))
		{
			foreach (Type type in types.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
		}

		// An asset (a prefab from Resources) is no part of a scene until it is instantiated.
		internal GameObject(string name, bool asset, bool rect = false)
		{
			this.name = name;
			this.asset = asset;
			transform = rect ? new RectTransform() : new Transform();
			Attach(transform);
			if (!asset)
			{
				Engine.Register(this);
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
			{
				Engine.Activate(this);
			}
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (!Engine.building && activeInHierarchy)
			{
				Engine.Wake(c);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		// The object and all its descendants, active or not.
		public T GetComponentInChildren<T>()
		{
			// Unity's GetComponentInChildren without arguments skips inactive objects, which this
			// stub includes.
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return transform.Subtree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				Engine.Send(script, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole in this stub, whereas Unity also reads a name holding '/'
			// as a path down the hierarchy.
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag gives an empty array here, unlike Unity, which throws for a tag not
			// defined in its tag manager.
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Remove();
			}
			transform.parent?.children.Remove(transform);
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			destroyed = true;
			Engine.objects.Remove(this);
		}

		// A copy of the object and its children with the same component types, woken once whole.
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, false, transform is RectTransform);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.parent = parent;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				// Each copy is a new instance with default field values, unlike Unity's
				// Instantiate, which copies each component's serialized fields.
				copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Clone(copy.transform);
			}
			if (parent == null && !Engine.building && copy.activeInHierarchy)
			{
				Engine.Activate(copy);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (!was && value && this is MonoBehaviour script && script.awoken && gameObject.activeInHierarchy)
				{
					Engine.Send(script, "OnEnable", null);
				}
			}
		}

		public override string ToString()
		{
			return "enabled " + enabled;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		// Like SetParent, a new parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public Vector3 position
		{
			// Parent scale is left out in this stub, unlike Unity, where the world position also
			// applies each parent's scale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Transform Find(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName);
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		internal IEnumerable<Transform> Subtree()
		{
			return new[] { this }.Concat(children.ToArray().SelectMany(c => c.Subtree()));
		}

		public override string ToString()
		{
			return "position " + position;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }

		public override string ToString()
		{
			return base.ToString() + ", size " + sizeDelta;
		}
	}
}
