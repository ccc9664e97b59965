using UnityEngine;

public class CursorAsignation : MonoBehaviour {

	public Texture2D cursorTexture;
	public CursorMode cursorMode;
	public Vector2 hotSpot = Vector2.zero;

	// Use this for initialization
	void Start () {

		// Only hides the system cursor; the texture, mode and hotspot fields are not applied here.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {

	

	}
	

}
