using UnityEngine;

public class PlatformDisable : MonoBehaviour {
	
	public bool iOSDisabled;
	public bool AndroidDisabled;
	public bool WebDisabled;
	
	// Use this for initialization
	void Awake () {
		// Each flag counts only on the platform that it names.
		#if UNITY_ANDROID
		if(AndroidDisabled)
			gameObject.SetActive(false);
		#endif
		#if UNITY_IPHONE || UNITY_IOS
		if(iOSDisabled)
			gameObject.SetActive(false);
		#endif
		#if UNITY_WEBPLAYER
		if(WebDisabled)
			gameObject.SetActive(false);
		#endif
	}
}
