// Stand-in for the Android native plug-in: the AdMob banner and interstitial and the Google Analytics
// tracker, services that are not rebuilt here. Each records what it is asked, for the host to show.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T _Instance;

	/// <summary>
	/// The one instance, on an object of its own, made when first asked for.
	/// </summary>
	public static T instance
	{
		get
		{
			if (!_Instance)
			{
				_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _Instance;
		}
	}
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public bool IsTracking;

	public void StartTracking()
	{
		IsTracking = true;
	}
}

public class AndroidAdMobBanner : MonoBehaviour
{
	public bool IsShown;

	public void ShowBanner()
	{
		IsShown = true;
	}

	public void HideBanner()
	{
		IsShown = false;
	}
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
	public int ShowCount;

	public void ShowBanner()
	{
		ShowCount++;
	}
}
