/*
 * A typed event with a list of handlers. Fire loops over a copy, so handlers can add or remove
 * handlers while it runs. A handler added twice runs twice, and Remove drops one copy.
 */
using System.Collections.Generic;

public class EventData<T>
{
	public delegate void OnEvent(T data);

	private readonly List<OnEvent> handlers = new List<OnEvent>();

	public void Add(OnEvent evt)
	{
		this.handlers.Add(evt);
	}

	public void Remove(OnEvent evt)
	{
		this.handlers.Remove(evt);
	}

	public void Fire(T data)
	{
		foreach (OnEvent evt in this.handlers.ToArray())
		{
			evt(data);
		}
	}
}
