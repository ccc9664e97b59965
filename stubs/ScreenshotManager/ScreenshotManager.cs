// Plain stand-in for the device's gallery: Save waits a frame, as the capture does, prints the
// picture that it saves as one line on standard output and raises ScreenshotFinishedSaving.
using System;
using System.Collections;
using UnityEngine;

public class ScreenshotManager {
	public static event Action ScreenshotFinishedSaving;

	static ScreenshotManager() {
		FrameRunner.onReset += () => ScreenshotFinishedSaving = null;
	}

	public static IEnumerator Save(string fileName, string albumName, bool callback) {
		yield return null;
		Console.WriteLine("Picture saved: " + fileName + " in album " + albumName);
		if (ScreenshotFinishedSaving != null) {
			ScreenshotFinishedSaving();
		}
	}
}
