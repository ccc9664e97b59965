/*
 * Controls one door's open and close cycle and its membership in MainGame's availableDoors and
 * usingDoors lists. Open moves the door to usingDoors. After a random 0–0.3 s delay it shows a
 * Robber or a HotelGuest and starts the guest's GoBackToRoom. Catch and CloseDoor close the door
 * after a delay and return it through SetDoorAvailable. CloseDoorNow and CloseNowEndGame close it
 * at once and skip the level-change check.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {

 public bool open;
 
 tk2dSprite doorFront;
 tk2dSprite guestSprite;
 Guest guest;
 	
 void Start(){
  MainGame.Instance.RegisterDoor(this);
  doorFront = transform.FindChild("Door Front").GetComponent<tk2dSprite>();
  guest = transform.FindChild("Guest").GetComponent<Guest>();
 }
	
 public void Open(){
  open = true;
  SetDoorUnavailable();
  StartCoroutine("OpenDelay");
 }
 
 IEnumerator OpenDelay(){

  yield return new WaitForSeconds(Random.Range(0, 0.3f));
  float percent = Random.Range(0f, 1f);  
  // With a uniform draw, about 60% of openings show a Robber.
  if(percent <= 0.6f){
   guest.SetGuest("Robber");
  }else{
   guest.SetGuest("HotelGuest");
  }
  doorFront.gameObject.SetActive(false);
  guest.StartCoroutine("GoBackToRoom");
 }
 
 public void CloseDoorNow(){	
  guest.collider.enabled = false;
  doorFront.gameObject.SetActive(true);
  guest.StopCoroutine("GoBackToRoom");
  
  // String-based StopCoroutine only halts coroutines that were started by name, as Open does for
  // OpenDelay.
  StopCoroutine("CloseDoor");
  StopCoroutine("Catch");
  StopCoroutine("OpenDelay");
  
  open = false;
  MainGame.Instance.usingDoors.Remove(this);
  if(!MainGame.Instance.availableDoors.Contains(this)){
  MainGame.Instance.availableDoors.Add(this);
  }
 }
 
 
 public IEnumerator Catch(){
  guest.StopCoroutine("GoBackToRoom"); 
  yield return new WaitForSeconds(1.5f);
  doorFront.gameObject.SetActive(true);  
  open = false;
  SetDoorAvailable();
 }
 
 public IEnumerator CloseDoor(){
  doorFront.gameObject.SetActive(true);  
  open = false;
  yield return new WaitForSeconds(1);
  SetDoorAvailable();
 }
 
 public void CloseNowEndGame(){
  guest.collider.enabled = false;
  doorFront.gameObject.SetActive(true);
  guest.StopCoroutine("GoBackToRoom");
  
  StopCoroutine("CloseDoor");
  StopCoroutine("Catch");
  StopCoroutine("OpenDelay");
  
  open = false;
  MainGame.Instance.usingDoors.Remove(this);
  if(!MainGame.Instance.availableDoors.Contains(this)){
  MainGame.Instance.availableDoors.Add(this);
  }
 }
 
 void SetDoorAvailable(){
  MainGame.Instance.usingDoors.Remove(this); 
  if(!MainGame.Instance.availableDoors.Contains(this)){
   MainGame.Instance.availableDoors.Add(this);
  }
  
  // When the level is changing and this was the last door in use, ChangeLevel runs once this door
  // is freed.
  if(!MainGame.Instance.endGame
     && MainGame.Instance.changingLevel
	 && MainGame.Instance.usingDoors.Count == 0){
   print("NENHUMA PORTA SENDO USADA");
   MainGame.Instance.ChangeLevel();
  }
 }
 
 void SetDoorUnavailable(){
  MainGame.Instance.usingDoors.Add(this);
  MainGame.Instance.availableDoors.Remove(this);
 }
 
}
