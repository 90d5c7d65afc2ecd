// Engine stand-in: the frame loop and the host's hand on input, screen and drawing. This is the one
// API the engine itself lacks; the example host and the tests drive scenes through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Drawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public Color color;
		public Vector3 origin;
		public Vector3 direction;

		public override string ToString()
		{
			return this.kind == "ray" ? "ray from " + this.origin + " along " + this.direction + " " + this.color : this.kind + " " + this.rect + (this.text != null ? " \"" + this.text + "\"" : string.Empty) + " " + this.color;
		}
	}

	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		private static HashSet<string> pressed = new HashSet<string>();
		private static HashSet<string> pending = new HashSet<string>();

		public static readonly List<Drawn> Drawn = new List<Drawn>();
		public static readonly List<string> Logs = new List<string>();
		public static readonly HashSet<string> Keys = new HashSet<string>();
		public static int Frame;

		public static void Reset()
		{
			// The old scene is unloaded as the engine does it, so its OnDestroy handlers run.
			foreach (MonoBehaviour mb in Host.behaviours.ToArray())
			{
				Object.DestroyImmediate(mb.gameObject);
			}
			Host.behaviours.Clear();
			Host.invokes.Clear();
			Host.coroutines.Clear();
			Host.destroyQueue.Clear();
			Host.pressed.Clear();
			Host.pending.Clear();
			Host.Drawn.Clear();
			Host.Logs.Clear();
			Host.Keys.Clear();
			Camera.cameras.Clear();
			Host.Frame = 0;
			Time.time = 0f;
			Time.deltaTime = Time.fixedDeltaTime = 0.02f;
			Screen.width = 1920;
			Screen.height = 1080;
			Input.mousePosition = Vector3.zero;
			Random.InitState(0);
		}

		public static void Press(string text)
		{
			Host.pending.Add(text);
		}

		public static bool TakePress(string text)
		{
			return text != null && Host.pressed.Remove(text);
		}

		public static void Record(string kind, Rect rect, string text, Color color)
		{
			Host.Record(new Drawn { kind = kind, rect = rect, text = text, color = color });
		}

		internal static void Record(Drawn drawn)
		{
			// OnGUI runs for a Layout event too; what it draws is recorded once, on Repaint.
			if (Event.current.type != EventType.Layout)
			{
				Host.Drawn.Add(drawn);
			}
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0f; t < seconds - dt * 0.5f; t += dt)
			{
				Host.Step(dt);
			}
		}

		public static void Step(float dt = 0.02f)
		{
			Host.Frame++;
			Time.deltaTime = Time.fixedDeltaTime = dt;
			Time.time += dt;
			Host.Drawn.Clear();
			Host.pressed = Host.pending;
			Host.pending = new HashSet<string>();
			List<MonoBehaviour> live = Host.behaviours.FindAll(Host.Updating);
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && Host.Updating(mb))
				{
					mb.started = true;
					if (Host.Call(mb, "Start") is IEnumerator routine)
					{
						mb.StartCoroutine(routine);
					}
				}
			}
			// FixedUpdate runs exactly once a frame, with fixedDeltaTime equal to the frame's
			// step, unlike Unity, which runs it zero or more times a frame on its own fixed
			// timestep.
			Host.Broadcast(live, "FixedUpdate");
			Host.Broadcast(live, "Update");
			foreach (Invocation due in Host.invokes.FindAll(i => i.due <= Time.time + 1e-4f))
			{
				Host.invokes.Remove(due);
				if (!due.target.destroyed)
				{
					Host.Call(due.target, due.method);
				}
			}
			foreach (Coroutine c in Host.coroutines.ToArray())
			{
				if (c.frame != Host.Frame && c.waitUntil <= Time.time + 1e-4f && (c.waitFor == null || c.waitFor.done))
				{
					Host.Advance(c);
				}
			}
			Host.coroutines.RemoveAll(c => c.done);
			Host.Broadcast(live, "LateUpdate");
			// OnGUI gets only a Layout and a Repaint event each frame, unlike Unity, which also
			// calls it once per mouse and keyboard event; GUI buttons learn of presses from Press
			// and TakePress instead.
			Event.current = new Event { type = EventType.Layout };
			Host.Broadcast(live, "OnGUI");
			Event.current = new Event { type = EventType.Repaint };
			Host.Broadcast(live, "OnGUI");
			foreach (Object obj in Host.destroyQueue.ToArray())
			{
				Object.DestroyImmediate(obj);
			}
			Host.destroyQueue.Clear();
			Host.behaviours.RemoveAll(mb => mb.destroyed);
		}

		private static bool Updating(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		private static void Broadcast(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started && Host.Updating(mb))
				{
					Host.Call(mb, message);
				}
			}
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Host.Call(mb, "Awake");
			}
		}

		internal static void Advance(Coroutine c)
		{
			c.frame = Host.Frame;
			c.waitFor = null;
			while (true)
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
				{
					if (c.outer.Count == 0 || c.owner.destroyed)
					{
						c.done = true;
						return;
					}
					c.routine = c.outer.Pop();
					continue;
				}
				object current = c.routine.Current;
				if (current is IEnumerator inner)
				{
					c.outer.Push(c.routine);
					c.routine = inner;
					continue;
				}
				c.waitFor = current as Coroutine;
				c.waitUntil = current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
				return;
			}
		}

		internal static MethodInfo FindMessage(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (!Host.messages.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}
				Host.messages[key] = found;
			}
			return found;
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Host.FindMessage(mb.GetType(), name);
			return m == null ? null : Host.Invoke(m, mb, m.GetParameters().Length == 0 ? null : new object[1]);
		}

		internal static bool SendMessage(MonoBehaviour mb, string name, object value = null)
		{
			MethodInfo m = Host.FindMessage(mb.GetType(), name);
			if (m != null)
			{
				Host.Invoke(m, mb, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			return m != null;
		}

		private static object Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, a script's exception is logged and the frame goes on.
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				// The log holds just the exception's type and message, without the stack trace
				// Unity keeps.
				return null;
			}
		}
	}
}
