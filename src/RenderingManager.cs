/*
 * The static add and remove calls go through the last instance to wake, so one must exist first;
 * each queue spot holds a multicast delegate built with + and split with -.
 */
using System.Collections.Generic;
using UnityEngine;

// Its OnGUI runs the draw queues: the pre-draw ones, then the post-draw ones, each by index.
public class RenderingManager : MonoBehaviour
{
	private static RenderingManager fetch;
	private SortedDictionary<int, Callback>[] queues = { new SortedDictionary<int, Callback>(), new SortedDictionary<int, Callback>() };

	private void Awake()
	{
		RenderingManager.fetch = this;
	}

	public static void AddToPreDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Queue(0, queueSpot, drawFunction, true);
	}

	public static void RemoveFromPreDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Queue(0, queueSpot, drawFunction, false);
	}

	public static void AddToPostDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Queue(1, queueSpot, drawFunction, true);
	}

	public static void RemoveFromPostDrawQueue(int queueSpot, Callback drawFunction)
	{
		RenderingManager.Queue(1, queueSpot, drawFunction, false);
	}

	private static void Queue(int queue, int queueSpot, Callback drawFunction, bool add)
	{
		SortedDictionary<int, Callback> spots = RenderingManager.fetch.queues[queue];
		spots.TryGetValue(queueSpot, out Callback queued);
		// A missing spot reads as null, and null + f is f; removal keeps the spot, perhaps holding
		// null, which OnGUI skips. Adding one function twice makes it run twice.
		spots[queueSpot] = add ? queued + drawFunction : queued - drawFunction;
	}

	private void OnGUI()
	{
		foreach (SortedDictionary<int, Callback> spots in this.queues)
		{
			// Values are copied so a draw callback can add or remove spots without breaking this
			// enumeration.
			foreach (Callback draw in new List<Callback>(spots.Values))
			{
				draw?.Invoke();
			}
		}
	}
}
