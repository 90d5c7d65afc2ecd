// Engine stand-in: the base of everything in a scene, with destroy and instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int nextId;
		private readonly int id = ++Object.nextId;
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		public int GetInstanceID()
		{
			return this.id;
		}

		public override string ToString()
		{
			return this.name + " (" + this.GetType().Name + ")";
		}

		private static bool Alive(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return Object.Alive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if ((object)b == null)
			{
				return !Object.Alive(a);
			}
			if ((object)a == null)
			{
				return !Object.Alive(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			if (Object.Alive(obj))
			{
				Host.destroyQueue.Add(obj);
			}
		}

		public static void Destroy(Object obj, float delay)
		{
			// The delay is ignored and the object is queued at once, whereas Unity destroys it
			// only after delay seconds have passed.
			Object.Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!Object.Alive(obj))
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					Object.DestroyImmediate(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					Object.DestroyImmediate(c);
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
			}
			else if (obj is Component comp)
			{
				// Only OnDestroy is sent here; Unity also sends OnDisable first to an enabled
				// behaviour that is being destroyed.
				if (comp is MonoBehaviour mb && mb.awoken)
				{
					Host.SendMessage(mb, "OnDestroy");
				}
				if (!(comp is Transform))
				{
					comp.gameObject.components.Remove(comp);
				}
			}
			obj.destroyed = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Object.Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			GameObject root = original is Component c ? c.gameObject : original as GameObject;
			if (root == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				Object.CopyFields(original, copy, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Object.CloneTree(root, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					Object.CopyFields(pair.Key, pair.Value, map);
				}
			}
			clone.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
			{
				if (pair.Value is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
				{
					Host.Awake(mb);
				}
			}
			return map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.SetLocal(source.transform);
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = copy.Attach(c.GetType(), false);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Object.CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
					if (serialized || map == null)
					{
						f.SetValue(to, Object.Remap(f.GetValue(from), map));
					}
				}
			}
		}

		// As the engine's serializer does, a new component's serialized fields hold empty values, not null.
		internal static void InitSerialized(Component target)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(target) != null)
					{
						continue;
					}
					if (ft == typeof(string))
					{
						f.SetValue(target, string.Empty);
					}
					else if (ft.IsArray)
					{
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					}
					else if ((ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) || (ft.IsSerializable && ft.IsClass && ft.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null))
					{
						f.SetValue(target, Activator.CreateInstance(ft));
					}
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (map == null)
			{
				return value;
			}
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object copy) ? copy : o;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Object.Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Object.Remap(item, map));
				}
				return copy;
			}
			return value;
		}
	}
}
