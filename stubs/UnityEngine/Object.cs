// Stand-in for the Unity engine: the scene objects, components and transforms that the game's
// scripts use, with no rendering. Engine.cs drives their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here: passing a component throws
			// InvalidCastException, whereas Unity's Instantiate also accepts a component and
			// returns the copied component.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, copies);
				}
			}
			Engine.Load(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
			{
				Engine.DestroyTree((GameObject)obj);
			}
			else if (!ReferenceEquals(obj, null))
			{
				// A component is marked destroyed at once, so it compares equal to null straight
				// away, whereas Unity delays the actual destruction until after the current Update
				// loop.
				obj.destroyed = true;
			}
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.right = source.transform.right;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copies[component] = copy.AddComponent(component.GetType());
				}
			}
			foreach (Transform child in source.transform)
			{
				Transform childCopy = CopyTree(child.gameObject, copies).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}

		// Field by field, as the engine copies serialized fields; references into the copied tree
		// point at the copies.
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> copies)
		{
			// Every declared instance field is copied, including private non-serialized ones and
			// dictionaries, whereas Unity copies only serialized fields and does not serialize
			// dictionaries at all.
			for (Type type = source.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					Object copied;
					if (value is Object && copies.TryGetValue((Object)value, out copied))
					{
						value = copied;
					}
					else if (value is IDictionary)
					{
						value = Activator.CreateInstance(value.GetType(), value);
					}
					field.SetValue(copy, value);
				}
			}
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = ReferenceEquals(a, null) || a.destroyed;
			bool bIsNull = ReferenceEquals(b, null) || b.destroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		private bool m_active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public bool activeSelf { get { return m_active; } }

		internal bool activeInHierarchy
		{
			get { return m_active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public void SetActive(bool value)
		{
			bool wasActive = inScene && activeInHierarchy;
			m_active = value;
			if (inScene && wasActive != activeInHierarchy)
			{
				if (wasActive) Engine.Disable(this); else Engine.Enable(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (inScene && activeInHierarchy && component is MonoBehaviour)
			{
				Engine.Enable((MonoBehaviour)component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T) return (T)component;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				foreach (Component component in components)
				{
					if (component is T) found.Add((T)component);
				}
				foreach (Transform child in transform)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}
	}

	/// <summary>
	/// Positions only: the world position is the parent's plus the local one (no rotation or
	/// scale). Enumerates its children.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		private readonly List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Vector3 right = new Vector3(1, 0, 0);

		public Vector3 position
		{
			get { return ReferenceEquals(m_parent, null) ? localPosition : m_parent.position + localPosition; }
			set { localPosition = ReferenceEquals(m_parent, null) ? value : value - m_parent.position; }
		}

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 worldPosition = position;
				if (!ReferenceEquals(m_parent, null)) m_parent.m_children.Remove(this);
				m_parent = value;
				if (!ReferenceEquals(value, null)) value.m_children.Add(this);
				position = worldPosition;
			}
		}

		public Transform FindChild(string name)
		{
			// Matches only a direct child by its exact name, whereas Unity's lookup also accepts a
			// slash-separated path to deeper children.
			return m_children.Find(child => child.name == name);
		}

		public void Translate(Vector3 translation)
		{
			localPosition += translation;
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}
	}
}
