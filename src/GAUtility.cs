using UnityEngine;

/// <summary>
/// Logs one screen view when started and disposes the tracker when destroyed.
/// </summary>
public class GAUtility : MonoBehaviour {
    public GoogleAnalyticsV3 googleAnalytics;
    public string ScreenName;

    // Use this for initialization
    void Start () {
        // googleAnalytics must be assigned in the inspector before Start runs.
        googleAnalytics.LogScreen(ScreenName);
    }

    void OnDestroy() {
        googleAnalytics.Dispose();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
