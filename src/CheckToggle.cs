/*
 * Sets the UIToggle from a PlayerPrefs float or int keyed by the object's name; a missing key
 * reads as on.
 */
using UnityEngine;

public class CheckToggle : MonoBehaviour {
 
  public string type;
	
  void Awake(){
   switch(type){
   case "float":
   GetComponent<UIToggle>().value = PlayerPrefs.GetFloat(this.transform.name, 1) == 1? true : false;    
   break;
   case "int":
   GetComponent<UIToggle>().value = PlayerPrefs.GetInt(this.transform.name, 1) == 1? true : false;    
   break;
   }
  }
}
