// Stand-in for LeanTween, the tweening library: rotate turns a transform over the given time on the
// engine's frame clock, then calls its completion handler once.
using System;
using UnityEngine;

public class LTDescr
{
	internal Action<object> onComplete;

	public LTDescr setOnComplete(Action<object> onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}

public static class LeanTween
{
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr descr = new LTDescr();
		long start = Host.Milliseconds;
		long duration = (long)(time * 1000);
		Host.AddTicker(() => {
			float passed = Math.Min(1f, (Host.Milliseconds - start) / (float)Math.Max(1, duration));
			gameObject.transform.localRotation = Quaternion.Euler(to * passed);
			if (passed < 1)
			{
				return true;
			}
			if (descr.onComplete != null)
			{
				descr.onComplete(null);
			}
			return false;
		});
		return descr;
	}
}
