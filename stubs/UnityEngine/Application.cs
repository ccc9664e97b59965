// Stand-in for Unity's Application, Resources and assets, and for the device: Handheld, Screen,
// SystemInfo, WWW and the Android bridge. What the device would show (a link opened, a vibration,
// the app quitting) is printed as one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Application {
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isQuitting;

		// The scene builders that the start registers; LoadLevel(n) runs the n-th.
		public static readonly List<Action> levels = new List<Action>();

		public static void LoadLevel(int index) {
			FrameRunner.LoadLevel(index);
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit() {
			Console.WriteLine("Quit");
			isQuitting = true;
		}
	}

	public class TextAsset : Object {
		public readonly string text;

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	public static class Resources {
		// Loads a text asset by name from the game's data folder, whatever its extension.
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles(folder, path + ".*")) {
				return new TextAsset(File.ReadAllText(file)) { name = path };
			}
			return null;
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Console.WriteLine("Vibrate");
		}
	}

	public static class Screen {
		public static bool showCursor = true;
	}

	public static class SystemInfo {
		public static string deviceModel { get { return "Stand-in device"; } }
	}

	public class WWW {
		public static string EscapeURL(string s) {
			return Uri.EscapeDataString(s);
		}
	}

	// Answers the package-manager calls that GameManager makes over the Android bridge.
	public class AndroidJavaObject : IDisposable {
		// The apps installed on the device: none unless a test adds some.
		public static readonly List<string> installedPackages = new List<string>();
		readonly object value;

		public AndroidJavaObject(object value) {
			this.value = value;
		}

		public T Call<T>(string methodName, params object[] args) {
			object result = null;
			switch (methodName) {
			case "getPackageManager":
				result = new AndroidJavaObject(methodName);
				break;
			case "getInstalledPackages":
				result = new AndroidJavaObject(new List<string>(installedPackages));
				break;
			case "size":
				result = ((List<string>)value).Count;
				break;
			case "get":
				result = new AndroidJavaObject(((List<string>)value)[(int)args[0]]);
				break;
			}
			return (T)result;
		}

		public T Get<T>(string fieldName) {
			return (T)value;
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		// No Java reference is held here, so there is nothing to release.
		public void Dispose() {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
