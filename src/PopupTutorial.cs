/*
 * Pages a four-page tutorial, showing localized text under the keys TutorialMessage1 to
 * TutorialMessage4. OpenPopup resets to page one and makes the popup the active menu, while
 * NextPage and PreviousPage step the index and swap the Previous, Next and Ok buttons so Ok shows
 * on page four.
 */
using UnityEngine;

public class PopupTutorial : MonoBehaviour {
	
	public UILabel labelMessage;
	public GameObject buttonPrevious;
	
	public GameObject buttonNext;
	
	public GameObject buttonOk;
	
	int pageIndex = 1;
	
	public void OpenPopup()
	{
		pageIndex = 1;
		buttonOk.SetActive(false);
		buttonPrevious.SetActive(false);
		buttonNext.SetActive(true);
		
		labelMessage.text = Localization.Localize("TutorialMessage" + pageIndex);
		
		gameObject.SetActive(true);
		GuiManager.Instance.activeMenu = gameObject;
	}
	
	public void NextPage()
	{
		pageIndex++;
		
		labelMessage.text = Localization.Localize("TutorialMessage" + pageIndex);
		
		buttonPrevious.SetActive(true);
		
		if(pageIndex == 4)
		{
			buttonNext.SetActive(false);
			buttonOk.SetActive(true);
		}
	}
	
	public void PreviousPage()
	{
		pageIndex--;
		
		labelMessage.text = Localization.Localize("TutorialMessage" + pageIndex);
		
		buttonOk.SetActive(false);
		buttonNext.SetActive(true);
		
		if(pageIndex == 1)
			buttonPrevious.SetActive(false);
	}
}
