// Plain stand-in for the analytics service: it keeps the last screen logged.
using UnityEngine;

public class GoogleAnalytics {
	public static string lastScreen;

	static GoogleAnalytics() {
		FrameRunner.onReset += () => lastScreen = null;
	}

	public static void Initialize() {
	}

	public static void LogScreen(string screen) {
		lastScreen = screen;
	}
}
