/*
 * Caps frame rate at 60, loads scene 1 after two seconds.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	void Awake(){
		Application.targetFrameRate = 60;
	}
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(1);
	}
}
