// Engine stand-in: components and behaviours, the parts of a GameObject that scripts derive from.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return this.owner; }
		}

		public Transform transform
		{
			get { return this.owner.transform; }
		}

		public override string name
		{
			get { return this.owner.name; }
			set { this.owner.name = value; }
		}

		public string tag
		{
			get { return this.owner.tag; }
			set { this.owner.tag = value; }
		}

		public Component GetComponent(Type type)
		{
			return this.owner.GetComponent(type);
		}

		public T GetComponent<T>()
		{
			return this.owner.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return this.owner.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return this.owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.owner.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			this.owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this calls no OnEnable or OnDisable, unlike Unity, which calls them when a
		/// script on an active object is enabled or disabled.
		/// </summary>
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled
		{
			get { return this.enabled && this.gameObject.activeInHierarchy; }
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal readonly System.Collections.Generic.Stack<IEnumerator> outer = new System.Collections.Generic.Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal Coroutine waitFor;
		internal float waitUntil;
		internal int frame;
		internal bool done;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time });
		}

		public bool IsInvoking()
		{
			return Host.invokes.Exists(i => i.target == this);
		}

		public bool IsInvoking(string methodName)
		{
			return Host.invokes.Exists(i => i.target == this && i.method == methodName);
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(i => i.target == this);
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Host.coroutines.Add(c);
			// On an inactive object the routine is marked done without running and nothing is
			// logged, unlike Unity, which logs an error instead of starting it.
			Host.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return this.StartCoroutine((IEnumerator)Host.FindMessage(this.GetType(), methodName).Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			Host.coroutines.ForEach(c => c.done |= c.owner == this);
		}
	}
}
