/*
 * Iterator that yields null once per frame count and then calls the callback; zero or negative
 * frames call it on the first step.
 */
using System.Collections;

public static class CallbackUtil
{
	public static IEnumerator DelayedCallback(int frames, Callback callback)
	{
		for (int i = 0; i < frames; i++)
			yield return null;
		callback();
	}
}
