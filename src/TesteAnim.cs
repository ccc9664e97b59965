using UnityEngine;

public class TesteAnim : MonoBehaviour
{
		private tk2dSpriteAnimator animator;

		// Use this for initialization
		void Start ()
		{
				// Null if no tk2dSpriteAnimator is on this GameObject.
				animator = GetComponent<tk2dSpriteAnimator> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
