using UnityEngine;

public class PlatformDisable : MonoBehaviour {
	
	public bool iOSDisabled;
	public bool AndroidDisabled;
	public bool WebDisabled;
	
	// Use this for initialization
	void Awake () {
		// Only the Android flag is read; the iOS and web flags have no effect here.
		if(AndroidDisabled)
			gameObject.SetActive(false);
	}
}
