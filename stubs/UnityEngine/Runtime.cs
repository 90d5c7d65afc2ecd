// Engine stand-in: time, screen, input, randomness, logging, events and attributes.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;

		public static float unscaledDeltaTime
		{
			// In Unity, deltaTime is scaled by timeScale and this property is not; here deltaTime
			// is a plain field that timeScale never touches, so both give the same value.
			get { return Time.deltaTime; }
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool GetKey(string name)
		{
			return Host.Keys.Contains(name);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random(0);

		public static void InitState(int seed)
		{
			Random.random = new System.Random(seed);
		}

		public static float value
		{
			// NextDouble never returns 1, whereas Unity's Random.value includes both 0 and 1.
			get { return (float)Random.random.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : Random.random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * Random.value;
		}
	}

	public static class Debug
	{
		private static void Write(string line)
		{
			Host.Logs.Add(line);
			Console.WriteLine("  log: " + line);
		}

		public static void Log(object message)
		{
			Debug.Write(message?.ToString());
		}

		public static void Log(object message, Object context)
		{
			Debug.Write(message?.ToString());
		}

		public static void LogWarning(object message)
		{
			Debug.Write("warning: " + message);
		}

		public static void LogError(object message)
		{
			Debug.Write("error: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
			Debug.DrawRay(start, dir, Color.white);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			Host.Record(new Drawn { kind = "ray", origin = start, direction = dir, color = color });
		}
	}

	public enum EventType
	{
		MouseDown,
		MouseUp,
		Repaint,
		Layout,
		Used
	}

	public class Event
	{
		public static Event current = new Event { type = EventType.Repaint };
		public EventType type;
	}

	public static class LayerMask
	{
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		public static int NameToLayer(string name)
		{
			return Array.IndexOf(LayerMask.names, name);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;

		public RequireComponent(Type requiredComponent)
		{
			this.m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			this.m_Type0 = requiredComponent;
			this.m_Type1 = requiredComponent2;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
