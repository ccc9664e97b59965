/*
 * Drives a guard that patrols one floor between x = -2 and x = 2, turning at each edge. Touching a
 * Robber catches it and pauses the guard for one second. Speed and walk animation come from
 * GameManager when SetGuard places the guard.
 */
using UnityEngine;
using System.Collections;

public class Guard : MonoBehaviour {

	private tk2dSpriteAnimator spriteAnimator ;
	private bool walking;
	private float speed = 0.2f;
	
	private Vector3 moveDirection = Vector3.left;
	private Transform _transform;
	private bool init;

	/// <summary>
	/// Doing the lookups here instead of in Awake lets SetGuard work even when called on an
	/// inactive object, which it activates below.
	/// </summary>
	private void Init(){

		spriteAnimator = GetComponent<tk2dSpriteAnimator>();
		_transform = transform;
		
		init = true;

	}
	
	public void SetGuard(string startPosition, int floor){

		if(!init)
			Init();
		
		float floorY = 0;
		float startX = 0;
		

		// Floors 1 to 3 are one unit apart; any other floor number leaves y at 0.
		switch (floor) {

		case 1:
			floorY = -1.46f;
			break;
		case 2:
			floorY = -0.46f;
			break;
		case 3:
			floorY = 0.54f;
			break;
		}

		if (startPosition == "left") {
			startX = -2;
		} else {
			startX = 2;
		}

		speed = GameManager.Instance.speedGuards;
		
		spriteAnimator.Play(GameManager.Instance.equippedGuard+"_Walk");

		walking = true;

		gameObject.SetActive(true);
		
		_transform.position = new Vector3(startX, floorY, _transform.position.z);

	}
	
	void Update () {
	
		if(walking){
			
			
			// Turning also snaps the guard back to the edge, so it doesn't trigger again the next
			// frame. Once endGame is set, the guard no longer turns and keeps moving in its
			// current direction.
			if( _transform.localPosition.x <= -2 ){
				MoveRight();
			}else if( _transform.localPosition.x >= 2 ){
				MoveLeft();
			}
			
			_transform.Translate(Time.deltaTime * moveDirection * speed);

		}
			
	}
	
	void MoveRight(){

		if(!MainGame.Instance.endGame){
			
			moveDirection = Vector3.right;
			transform.localScale = new Vector3(-1, 1, 1);
			
			_transform.localPosition = new Vector3(-2, _transform.localPosition.y, _transform.localPosition.z);
			
		}
	}
	
	void MoveLeft(){

		if(!MainGame.Instance.endGame){
			transform.localScale = new Vector3(1, 1, 1);
			moveDirection = Vector3.left;
			
			_transform.localPosition = new Vector3(2, _transform.localPosition.y, _transform.localPosition.z);
			
		}
		
	}
	
	void OnTriggerEnter(Collider col){
		
		// Guests are tagged with their type in Guest.SetGuest, so only robbers are caught;
		// Guest.Catch ignores repeats.
		if( col.tag == "Robber" ) {
			
			Debug.Log(col.GetComponent<Guest>().nameIdentifier);
			
			col.GetComponent<Guest>().Catch();
			StartCoroutine(AnimateCatch());
			
		}
		
	}
	
	IEnumerator AnimateCatch(){

		walking = false;
		spriteAnimator.Stop();
		yield return new WaitForSeconds(1);
		spriteAnimator.Play();
		walking = true;	
		
	}
}
