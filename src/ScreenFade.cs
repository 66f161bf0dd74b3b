/*
 * Fades a full-screen alpha between clear and black: each call makes a new object holding the
 * fade's range, length, delay and callback, and its Update steps alpha by elapsed time until the
 * end is reached.
 */
using System;
using UnityEngine;

public class ScreenFade : MonoBehaviour
{
	// 1 is a black screen, 0 a clear one.
	public float alpha;

	private float from;
	private float to;
	private float seconds;
	private float delay;
	private float elapsed;
	private Action done;

	// A black overlay clears.
	public static void FadeDown(float seconds, float delay, Action done = null)
	{
		Fade(1, 0, seconds, delay, done);
	}

	// The screen goes black.
	public static void FadeUp(float seconds, float delay, Action done = null)
	{
		Fade(0, 1, seconds, delay, done);
	}

	private static void Fade(float from, float to, float seconds, float delay, Action done)
	{
		var fade = new GameObject("ScreenFade").AddComponent<ScreenFade>();
		fade.alpha = from;
		fade.from = from;
		fade.to = to;
		fade.seconds = seconds;
		fade.delay = delay;
		fade.done = done;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		// t is the share of the fade done after the delay; for FadeUp over 0.5 seconds, 0.25
		// seconds past the delay gives alpha 0.5.
		float t = Mathf.Clamp((elapsed - delay) / seconds, 0, 1);
		alpha = from + (to - from) * t;
		if (t >= 1)
		{
			// Disabled so done is called once.
			enabled = false;
			if (done != null)
			{
				done();
			}
		}
	}
}
