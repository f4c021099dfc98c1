/*
 * Manages the play scene. Load does no asynchronous work, and OnLoaded starts analytics tracking,
 * keeps the screen awake and restores the saved best score.
 */
using System.Collections;

public class PlaySceneManager : PlaySceneManagerBase {

    public PlaySceneManager() {
    }

    public override void OnLoading() {
        base.OnLoading();
    }

    public override IEnumerator Load(UpdateProgressDelegate progress) {
        // The coroutine ends at its first step, so loading reports no progress.
        yield break;
    }

    public override void OnLoaded() {
        base.OnLoaded();
        SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();
        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
        // The key is checked first, so on a first run BestScore keeps its existing value instead
        // of GetInt's fallback of 0.
        if (UnityEngine.PlayerPrefs.HasKey("BestScore")) {
            PikachuGame.BestScore = UnityEngine.PlayerPrefs.GetInt("BestScore");
        }
    }

    public override void Unload() {
        base.Unload();
    }

    public override void Setup() {
        base.Setup();
    }
}
