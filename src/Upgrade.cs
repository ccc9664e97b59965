/*
 * Runs one upgrade row in the shop UI. The level is saved in PlayerPrefs under "UpgradeLevel"+id
 * and is shown as a slider, as localized title and description keys, and as the next price.
 * LevelUp charges the current price, moves up one level, sends the new value to GameManager and
 * saves the level. At the top level the price display is hidden.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour {

	public string id;
	public float[] levelValue;
	public int[] levelPrice;
	int currentLevel;
	int maxLevel;
	public UILocalize labelTitle;
	public UILocalize labelDescription;
	public UILabel labelPrice;
	public UISlider sliderLevel;
	public GameObject priceObj;
	public bool maxedOut;
	public bool changeDecription;

	void Awake () {
		labelTitle.key= id+"Title";
		// The length of levelValue is the level count, and levelPrice is read at every level below
		// it. The slider gets maxLevel+1 stops so that levels 0 through max each have one; with 3
		// levels, level 2 gives a value of 2/3.
		maxLevel = levelValue.Length;
		sliderLevel.numberOfSteps =  maxLevel+1;
		// GetInt returns 0 when the key is missing, so a new player starts at level 0.
		currentLevel = PlayerPrefs.GetInt("UpgradeLevel"+id);
		sliderLevel.value =(float)currentLevel/maxLevel; 
		if(changeDecription)
		{
			labelDescription.key = id+"Description"+currentLevel; 
		}else
		{
			labelDescription.key = id+"Description0"; 			
		}
		maxedOut = currentLevel == maxLevel;

		if(!maxedOut)
		{
			labelPrice.text = levelPrice[currentLevel].ToString();
		}else
		{
			priceObj.SetActive(false);
		}
	}

	public void LevelUp()
	{

		if(currentLevel<maxLevel){
			// The price is read before currentLevel is incremented, so the cost of the level being
			// bought is charged.
			GameManager.Instance.TotalMoney -= GetPrice();
			GameManager.Instance.MoneySpent(GetPrice());
			currentLevel++;
			sliderLevel.value =(float)currentLevel/maxLevel;
			// After the increment, reaching level 1 applies levelValue[0].
			GameManager.Instance.SetUpgradeValue(id,levelValue[currentLevel-1]);
			PlayerPrefs.SetInt("UpgradeLevel"+id,currentLevel);
			if(changeDecription)
			{
				labelDescription.key = id+"Description"+currentLevel; 
			}else
			{
				labelDescription.key = id+"Description0"; 					
			}
			labelDescription.Localize();
			maxedOut = currentLevel == maxLevel;
			if(!maxedOut)
			{
				labelPrice.text = levelPrice[currentLevel].ToString();
			}
			else
			{
				priceObj.SetActive(false);
			}
		}
	}

	public int GetPrice()
	{
		return levelPrice[currentLevel];
	}
}
