/// <summary>
/// Opens the Android store page for the app, using Configs.AndroidBundleId.
/// </summary>
public class RateScript : UnityEngine.MonoBehaviour {
    public RateScript() {
    }

    public void OpenAppInStore() {
        UnityEngine.Application.OpenURL("market://details?id="+ Configs.AndroidBundleId);
    }
}
