// Plain stand-in for the analytics service: nothing is sent.
public class GoogleAnalytics {

	public static void Initialize() {
	}

	public static void LogScreen(string screen) {
	}
}
