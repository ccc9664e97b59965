/*
 * Switches both labels to the Visit and Thanks keys, either at start when FacebookCoins is 1 or
 * whenever Liked is called.
 */
using UnityEngine;

public class FacebookLike : MonoBehaviour {
	public UILocalize labelQty;
 public UILocalize labelPrice;
 
 void Start(){
  if(PlayerPrefs.GetInt("FacebookCoins") == 1){
  Liked();
  }
 }

 public void Liked(){
  Debug.Log("LIKED");
  labelQty.key = "Visit";
  labelPrice.key = "Thanks";
  labelQty.Localize();
  labelPrice.Localize();
 }
 
}
