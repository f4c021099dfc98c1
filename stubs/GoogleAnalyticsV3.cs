// Stand-in for GoogleAnalyticsV3, the analytics plug-in, a service that is not rebuilt here: it
// records the screens logged and whether it was disposed.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public readonly List<string> LoggedScreens = new List<string>();
	public bool Disposed;

	public void LogScreen(string title)
	{
		LoggedScreens.Add(title);
	}

	public void Dispose()
	{
		Disposed = true;
	}
}
