/*
 * Controls a character at a hotel door, which is either a robber or a hotel guest. SetGuest picks
 * a random character; Guard triggers Catch. GoBackToRoom scores the case where nobody was caught,
 * then closes the door. Both paths report to GameManager and play coin or lost-life feedback with
 * tweens on the door's child objects.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Guest : MonoBehaviour {

	public bool caught;
	public string nameIdentifier;
	private Door myDoor;
	public string type;
	private tk2dSprite sprite;
	private tk2dTextMesh textCoins;
	private TweenPosition earnCoinsTweenPosition;
	private TweenPosition lostLifeTweenPosition;

	public int reputation = 1;
	
	void Start () {

		// The door and both feedback tweens are siblings under the same parent, so the guest must
		// be a child of a Door.
		myDoor = transform.parent.GetComponent<Door>();
		sprite = GetComponent<tk2dSprite>();
		lostLifeTweenPosition = transform.parent.FindChild("Lost Life").GetComponent<TweenPosition>();
		earnCoinsTweenPosition = transform.parent.FindChild("Earn Coins").GetComponent<TweenPosition>();
		textCoins = earnCoinsTweenPosition.transform.FindChild("Text").GetComponent<tk2dTextMesh>();

	}
	
	public void SetGuest(string type){

		// Restores full opacity, since a caught robber is faded to transparent.
		sprite.color = new Color(1,1,1,1);
		caught = false;
		this.type = type;
		// The tag is what Guard checks, so it must match the type.
		tag = type;
		
		if( type == "HotelGuest" ){
			
			HotelGuest hotelGuest = MainGame.Instance.GetRandomHotelGuest();
			nameIdentifier = hotelGuest.NameIdentifier;
			reputation = hotelGuest.Reputation;
			
		}else if( type == "Robber" ){
			
			Robber robber = MainGame.Instance.GetRandomRobber();
			nameIdentifier = robber.NameIdentifier;
			reputation = robber.Reputation;
		}
		
		sprite.SetSprite(nameIdentifier+"_Front");
		
		collider.enabled = true;
		
	}
	
	public void Catch(){
		
		// The collider is disabled at once and the caught flag set, so a second trigger does not
		// score twice.
		if(!caught){
			collider.enabled = false;			
			caught = true;

			// The coroutine runs on the door, so it belongs to the door object rather than the
			// guest.
			myDoor.StartCoroutine(myDoor.Catch());
			
			sprite.SetSprite(nameIdentifier+"_Caught");
			
			if(type == "Robber"){
				
				AnimateTextCoins(GameManager.Instance.CatchRight(reputation));
				HOTween.To(sprite, 1.5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)));

				if(nameIdentifier == "Cruella"){
					AchievementManager.Instance.AddProgressToAchievement("dalmatians", 1);
				}
				
			}else if(type == "HotelGuest"){
				
				GameManager.Instance.CatchWrong();
				AnimateLostLife();
				
			}
						
		}
		
	}
	
	/// <summary>
	/// After 2.5 seconds the guest turns away; outside end-game, a robber costs a life and a guest
	/// earns coins. The door closes half a second later.
	/// </summary>
	public IEnumerator GoBackToRoom(){ 

		yield return new WaitForSeconds(2.5f);
		
		collider.enabled = false;
		
	
		if(type == "Robber"){
			
			sprite.SetSprite(nameIdentifier+"_Back");
			
			if(!MainGame.Instance.endGame){
				GameManager.Instance.RobberEscaped();
				AnimateLostLife();
			}
			
		}else if(type == "HotelGuest"){
			
			sprite.SetSprite(nameIdentifier+"_Back");

			if(!MainGame.Instance.endGame){
				AnimateTextCoins(GameManager.Instance.HotelGuestSaved(reputation));
			}
		}

		yield return new WaitForSeconds(0.5f);
		
		myDoor.StartCoroutine(myDoor.CloseDoor());
		
	}

	public void AnimateTextCoins(int coins){

		SoundManager.PlaySFX("Coin", false, 0, GameManager.Instance.sound, float.MaxValue);

		textCoins.text = coins.ToString();
		
		// Reset before Play so the tween restarts from its start each time.
		earnCoinsTweenPosition.Reset();
		earnCoinsTweenPosition.Play();

		earnCoinsTweenPosition.gameObject.SetActive(true);
		
	}
	
	public void AnimateLostLife(){
		
		GuiManager.Instance.borderWarnings.PlayAnimation();

		SoundManager.PlaySFX("ErrorSound", false, 0, GameManager.Instance.sound, float.MaxValue);

		if(GameManager.Instance.vibrate){
			Handheld.Vibrate();
		}
		
		lostLifeTweenPosition.Reset();
		lostLifeTweenPosition.Play();
		
		lostLifeTweenPosition.gameObject.SetActive(true);
		
	}

}
