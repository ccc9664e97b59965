// Stand-in for the NGUI plug-in's widgets and controls: labels and sprites keep what they show,
// buttons and toggles name the control that sent the current message, and the sound volume is
// kept in PlayerPrefs under "Sound". Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text = string.Empty;
}

public class UISprite : UIWidget {
	public string spriteName = string.Empty;
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour {
}

public class UIDraggablePanel : MonoBehaviour {
	// Scrolls the panel back to its start; the stand-in has nothing to scroll.
	public void ResetPosition() {
	}
}

public class UIButton : MonoBehaviour {
	// The button whose message is being sent.
	public static UIButton current;
}

// The checkmark shows while the toggle is on.
public class UIToggle : MonoBehaviour {
	public static UIToggle current;
	public UIWidget activeSprite;
	bool toggleValue;

	public bool value {
		get { return toggleValue; }
		set {
			toggleValue = value;
			if (activeSprite != null) {
				activeSprite.alpha = value ? 1f : 0f;
			}
		}
	}
}

// The foreground sprite fills to the slider's value.
public class UISlider : MonoBehaviour {
	public int numberOfSteps;
	public UISprite foreground;
	float sliderValue;

	public float value {
		get { return sliderValue; }
		set {
			sliderValue = value;
			if (foreground != null) {
				foreground.fillAmount = value;
			}
		}
	}
}

public static class NGUITools {
	public static float soundVolume {
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}
}
