/*
 * Methods tagged with KSPEvent become menu entries. BaseEventList walks the target's type chain by
 * reflection and wraps each tagged method in a BaseEvent bound to that target. BaseEvent copies
 * the display settings from the attribute and calls the method with no arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

// Marks a method as an entry of the part menu.
[AttributeUsage(AttributeTargets.Method)]
public class KSPEvent : Attribute
{
	public string guiName;
	public bool guiActive;
	public bool guiActiveEditor;
	public bool guiActiveUnfocused;
	public bool externalToEVAOnly;
	public float unfocusedRange;
	/// <summary>
	/// Entries start active unless the attribute sets active to false.
	/// </summary>
	public bool active = true;
}

public class BaseEvent
{
	public string name;
	public string guiName;
	public bool guiActive;
	public bool active;
	private object target;
	private MethodInfo method;

	public BaseEvent(object target, MethodInfo method, KSPEvent attribute)
	{
		this.target = target;
		this.method = method;
		// The method name is the key the list indexer searches on.
		this.name = method.Name;
		this.guiName = attribute.guiName;
		this.guiActive = attribute.guiActive;
		this.active = attribute.active;
	}

	public void Invoke()
	{
		// No arguments are passed, so a tagged method that takes parameters throws a
		// TargetParameterCountException.
		this.method.Invoke(this.target, null);
	}
}

// The [KSPEvent] methods of an object, private ones and inherited ones included.
public class BaseEventList : List<BaseEvent>
{
	public BaseEventList(object target)
	{
		// The scan goes from the runtime type up to object, and DeclaredOnly reads each level's
		// own methods once. Derived entries therefore come before base ones.
		for (Type type = target.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				KSPEvent attribute = method.GetCustomAttribute<KSPEvent>();
				if (attribute != null)
				{
					base.Add(new BaseEvent(target, method, attribute));
				}
			}
		}
	}

	public BaseEvent this[string name]
	{
		get
		{
			// Returns the first entry with that name, which is a derived one before a base one of
			// the same name, or null when there is none.
			return base.Find((BaseEvent e) => e.name == name);
		}
	}
}
