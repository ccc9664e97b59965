/*
 * Counts earned money into the total shown on the label, moving 40 per frame from earned to total
 * until earned reaches zero, then shows the total alone.
 */
using UnityEngine;

public class AnimateSumMoney : MonoBehaviour {

	UILabel labelMoney;
		
	bool animate;
	int totalMoney;
    int moneyEarned;
	int maxMoney;
	int speed = 40;
	
	void Start () {
		labelMoney = GetComponent<UILabel>();    
	}
	
	public void Animate(int totalMoney, int moneyEarned){
		this.totalMoney = totalMoney;
		this.moneyEarned = moneyEarned;
		maxMoney = totalMoney + moneyEarned;
		animate = true;
	}
	
	void Update () {
        if(animate){
		   if(moneyEarned > 0){
		   // Example: total 100 and earned 90 show 140+50, then 180+10, then the total clamps to
		   // maxMoney, 190.
		   moneyEarned = Mathf.Clamp(moneyEarned - speed, 0 , maxMoney);
		   totalMoney = Mathf.Clamp(totalMoney + speed, 0 , maxMoney);
		   labelMoney.text = string.Format("Dinheiro: {0} + {1}", totalMoney, moneyEarned);
		  }else{
		   animate = false;
		   labelMoney.text = string.Format("Dinheiro: {0}", totalMoney);	  
		  }
        }
	}
}
