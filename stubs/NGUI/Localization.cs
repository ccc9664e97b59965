// Stand-in for the NGUI plug-in's localization: languages are "key = value" text files among
// the game's data; setting currentLanguage loads that file, keeps the choice in PlayerPrefs and
// localizes every UILocalize again. A missing key gives the key back.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour {

	public static Localization instance;
	public TextAsset[] languages;
	public string startingLanguage = "English";
	string language;
	readonly Dictionary<string, string> texts = new Dictionary<string, string>();

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		currentLanguage = PlayerPrefs.GetString("Language", startingLanguage);
	}

	public string currentLanguage {
		get { return language; }
		set {
			language = value;
			texts.Clear();
			foreach (TextAsset asset in languages) {
				if (asset.name == value) {
					foreach (string line in asset.text.Split('\n')) {
						int split = line.IndexOf('=');
						if (split > 0) {
							texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim().Replace("\\n", "\n");
						}
					}
				}
			}
			PlayerPrefs.SetString("Language", value);
			foreach (GameObject go in FrameRunner.SceneObjects(true)) {
				UILocalize localize = go.GetComponent<UILocalize>();
				if (localize != null) {
					localize.Localize();
				}
			}
		}
	}

	public static string Localize(string key) {
		string text;
		return instance != null && instance.texts.TryGetValue(key, out text) ? text : key;
	}
}

// Sets its UILabel's text from the key when it starts, when enabled again and on Localize.
public class UILocalize : MonoBehaviour {
	public string key;
	bool localizeStarted;

	void OnEnable() {
		if (localizeStarted) {
			Localize();
		}
	}

	void Start() {
		localizeStarted = true;
		Localize();
	}

	public void Localize() {
		GetComponent<UILabel>().text = Localization.Localize(key);
	}
}
