// Engine stand-in: an object in the scene, holding its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			this.Attach(typeof(Transform), false);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
			{
				this.AddComponent(t);
			}
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		// As in the engine, components of an inactive object wake when it becomes active.
		public void SetActive(bool value)
		{
			// Only Awake is sent here, unlike Unity, which also sends OnEnable to enabled scripts
			// on activation and OnDisable on deactivation.
			this.activeSelf = value;
			foreach (MonoBehaviour mb in this.activeInHierarchy ? this.GetComponentsInChildren<MonoBehaviour>() : new MonoBehaviour[0])
			{
				if (mb.gameObject.activeInHierarchy)
				{
					Host.Awake(mb);
				}
			}
		}

		internal Component Attach(Type type, bool awake)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			this.components.Add(c);
			Object.InitSerialized(c);
			if (c is MonoBehaviour mb)
			{
				Host.behaviours.Add(mb);
				if (awake && this.activeInHierarchy)
				{
					Host.Awake(mb);
				}
			}
			return c;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in new[] { req.m_Type0, req.m_Type1 })
				{
					if (needed != null && this.GetComponent(needed) == null)
					{
						this.AddComponent(needed);
					}
				}
			}
			return this.Attach(type, true);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return this.components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return this.components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)(object)c).ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T found = this.GetComponent<T>();
			if (found != null)
			{
				return found;
			}
			foreach (Transform child in this.transform.children)
			{
				if (child.gameObject.activeInHierarchy && (found = child.gameObject.GetComponentInChildren<T>()) != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Components on inactive children are included, unlike Unity's default, which leaves
			// them out.
			List<T> found = new List<T>(this.GetComponents<T>());
			foreach (Transform child in this.transform.children)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			// Inactive objects get messages too, unlike Unity, which sends none to them.
			foreach (Component c in this.components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					received |= Host.SendMessage(mb, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			this.SendMessage(methodName, null, options);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
