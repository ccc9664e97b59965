// The start: Unity would load the scenes and feed the frames; this program does the host's part.
// It launches the game at the splash scene, then reads commands, one a line, from standard input
// until its end or Application.Quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {

	public static void Main() {
		Launch();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			Run(line, Console.Out);
		}
	}

	// A launch of the app: a fresh engine, the saved progress read again, the splash scene.
	public static void Launch() {
		FrameRunner.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
	}

	public static void Run(string line, TextWriter output) {
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) {
			return;
		}
		string[] words = line.Split(new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0]) {
		case "wait":
			float seconds;
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				FrameRunner.Run(seconds);
			} else {
				output.WriteLine("usage: wait S");
			}
			break;
		case "press":
			if (rest == null) {
				output.WriteLine("usage: press METHOD [PATH]");
			} else if (MainSceneInput(output) != null) {
				Press(rest, output);
			}
			break;
		case "tap":
			GameObject target = Find(rest, output);
			InputController input = target == null ? null : MainSceneInput(output);
			if (input != null) {
				FrameRunner.Touch(input.gameCamera.WorldToScreenPoint(target.transform.position));
			}
			break;
		case "back":
			FrameRunner.Key(KeyCode.Escape);
			break;
		case "pause":
		case "resume":
			FrameRunner.Pause(words[0] == "pause");
			break;
		case "offline":
		case "online":
			Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		case "seed":
			int seed;
			if (int.TryParse(rest, out seed)) {
				UnityEngine.Random.seed = seed;
			} else {
				output.WriteLine("usage: seed N");
			}
			break;
		case "show":
			Show(rest, output);
			break;
		default:
			output.WriteLine("unknown command: " + line);
			break;
		}
	}

	// The input and the menus come with the main scene, which the splash loads after 2 s; null
	// before.
	static InputController MainSceneInput(TextWriter output) {
		InputController input = UnityEngine.Object.FindObjectOfType<InputController>();
		if (input == null) {
			output.WriteLine("no menu yet: the splash shows for 2 s");
		}
		return input;
	}

	static GameObject Find(string path, TextWriter output) {
		GameObject go = path == null ? null : FrameRunner.Find(path);
		if (go == null) {
			output.WriteLine("no object: " + path);
		}
		return go;
	}

	// A button or toggle whose message is GuiManager.METHOD; PATH is the pressed object, which
	// the method reads as UIButton.current (a toggle flips first). One frame runs.
	static void Press(string rest, TextWriter output) {
		string[] words = rest.Split(new char[] { ' ' }, 2);
		UIButton.current = null;
		UIToggle.current = null;
		if (words.Length > 1) {
			GameObject pressed = Find(words[1].Trim(), output);
			if (pressed == null) {
				return;
			}
			UIButton.current = pressed.GetComponent<UIButton>() ?? pressed.AddComponent<UIButton>();
			UIToggle.current = pressed.GetComponent<UIToggle>();
			if (UIToggle.current != null) {
				UIToggle.current.value = !UIToggle.current.value;
			}
		}
		if (!FrameRunner.Send(GuiManager.Instance, words[0])) {
			output.WriteLine("no method: GuiManager." + words[0]);
		}
		FrameRunner.Frame();
	}

	// Prints the screen: each active object under PATH that shows a label, a sprite or a text,
	// as "path: text or sprite name". A sprite filled in part gives its fill.
	static void Show(string path, TextWriter output) {
		GameObject under = path == null ? null : Find(path, output);
		if (path != null && under == null) {
			return;
		}
		string prefix = under == null ? null : FrameRunner.PathOf(under);
		foreach (GameObject go in FrameRunner.SceneObjects(true)) {
			string shown = Shown(go);
			string at = FrameRunner.PathOf(go);
			if (shown != null && (prefix == null || at == prefix || at.StartsWith(prefix + "/"))) {
				output.WriteLine(at + ": " + shown.Replace("\n", " "));
			}
		}
	}

	static string Shown(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (t.localScale.x == 0 || t.localScale.y == 0) {
				return null;
			}
		}
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && label.text.Length > 0 && label.alpha > 0) {
			return label.text;
		}
		UISprite sprite = go.GetComponent<UISprite>();
		double percent = sprite == null ? 0 : Math.Round(sprite.fillAmount * 100);
		if (sprite != null && sprite.spriteName.Length > 0 && sprite.alpha > 0 && percent > 0) {
			return sprite.spriteName + (percent < 100 ? " (" + percent + "%)" : "");
		}
		tk2dBaseSprite worldSprite = go.GetComponent<tk2dBaseSprite>();
		if (worldSprite != null && worldSprite.spriteName.Length > 0 && worldSprite.color.a > 0) {
			return worldSprite.spriteName;
		}
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
		return text != null && text.text.Length > 0 ? text.text : null;
	}
}
