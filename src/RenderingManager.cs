using System.Collections.Generic;
using UnityEngine;

// Runs the registered draw callbacks from its OnGUI: the pre-draw queues, then the post-draw
// queues, each in order of its index.
public class RenderingManager : MonoBehaviour
{
	private static RenderingManager fetch;
	private SortedDictionary<int, Callback> preDrawQueue = new SortedDictionary<int, Callback>();
	private SortedDictionary<int, Callback> postDrawQueue = new SortedDictionary<int, Callback>();

	private void Awake()
	{
		RenderingManager.fetch = this;
	}

	public static void AddToPreDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Add(RenderingManager.fetch.preDrawQueue, queueSpot, drawFunction);
	}

	public static void RemoveFromPreDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Remove(RenderingManager.fetch.preDrawQueue, queueSpot, drawFunction);
	}

	public static void AddToPostDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Add(RenderingManager.fetch.postDrawQueue, queueSpot, drawFunction);
	}

	public static void RemoveFromPostDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Remove(RenderingManager.fetch.postDrawQueue, queueSpot, drawFunction);
	}

	private static void Add(SortedDictionary<int, Callback> queue, int queueSpot, Callback drawFunction)
	{
		Callback queued;
		queue.TryGetValue(queueSpot, out queued);
		queue[queueSpot] = queued + drawFunction;
	}

	private static void Remove(SortedDictionary<int, Callback> queue, int queueSpot, Callback drawFunction)
	{
		Callback queued;
		if (queue.TryGetValue(queueSpot, out queued))
		{
			queue[queueSpot] = queued - drawFunction;
		}
	}

	private void OnGUI()
	{
		foreach (Callback draw in new List<Callback>(this.preDrawQueue.Values))
		{
			draw?.Invoke();
		}
		foreach (Callback draw in new List<Callback>(this.postDrawQueue.Values))
		{
			draw?.Invoke();
		}
	}
}
