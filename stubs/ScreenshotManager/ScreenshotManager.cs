// Plain stand-in for the device's gallery: Save waits a frame, as the capture does, and raises
// ScreenshotFinishedSaving.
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
		if (ScreenshotFinishedSaving != null) {
			ScreenshotFinishedSaving();
		}
	}
}
