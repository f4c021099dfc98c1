/// <summary>
/// Writes messages to the Unity console, prefixed with the current local time in milliseconds. The
/// two-argument form logs only when its flag is true.
/// </summary>
public class Log {
    public Log() {
    }

    public static void d(string log) {
        long tsLong = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
        UnityEngine.Debug.Log(tsLong + "\n" + log);
    }

    public static void d(bool shouldLog, string log) {
        if (shouldLog) {
            d(log);
        }
    }
}
