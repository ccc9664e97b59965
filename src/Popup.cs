using UnityEngine;

public class Popup : MonoBehaviour {

	/*
	 * mensagem do popup
	 */
	public UILabel labelMessage;
	
	/*
	 * o botão OK do popup atualmente utilizado
	 */
	public GameObject buttonOk;
	
	/*
	 * o botão YesNo do popup atualmente utilizado
	 */
	public GameObject buttonYesNo;
	
	public Collider popupBackground;
	
	/*
	 * o método que será chamado caos o popup for somente para mostrar a mensagem (ex: "Compra Efetuada!")
	 */
	public string methodOk = string.Empty;
	
	/*
	 * o método que será chamado caos o popup for de YesNo (ex: "Voce quer realmente comprar esse item?")
	 */
	public string methodYes;
	
	public void SetPopupOk(string messageKey) {
		// OK and Yes/No popups turn off the background collider; only SetPopupEmpty can leave it
		// on to block touches.
		popupBackground.enabled = false;
		buttonYesNo.SetActive(false);
		buttonOk.SetActive(true);
		// Clears any earlier callback so the last popup's OK action does not run again.
		methodOk = string.Empty;
		labelMessage.text = Localization.Localize(messageKey);
		gameObject.SetActive(true);
	}

	public void SetPopupOk(string messageKey, string methodOk) {
		popupBackground.enabled = false;
		buttonYesNo.SetActive(false);
		buttonOk.SetActive(true);
		this.methodOk = methodOk;
		
		labelMessage.text = Localization.Localize(messageKey);
		
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The localized text must contain a {0} placeholder for val.
	/// </summary>
	public void SetPopupOkCustom(string messageKey, string val)
	{
		popupBackground.enabled = false;
		buttonYesNo.SetActive(false);
		buttonOk.SetActive(true);
		methodOk = string.Empty;
		
		labelMessage.text = string.Format(Localization.Localize(messageKey), val);
		
		gameObject.SetActive(true);
	}
	
	public void SetPopupEmpty(string messageKey, bool collider)
	{
		buttonYesNo.SetActive(false);
		buttonOk.SetActive(false);
		if(collider)
		{	
			popupBackground.enabled = true;
		}
		else
		{
			popupBackground.enabled = false;
		}
		
		labelMessage.text = Localization.Localize(messageKey);
		
		gameObject.SetActive(true);
	}
	
	public void SetPopupYesNo(string messageKey, string methodYes){
		buttonOk.SetActive(false);
		popupBackground.enabled = false;
		labelMessage.text = Localization.Localize(messageKey);
		this.methodYes = methodYes;
		buttonYesNo.SetActive(true);
		
		gameObject.SetActive(true);
	}
	
	public void SetPopupYesNoCustom(string messageKey, string methodYes, string val)
	{
		buttonOk.SetActive(false);
		popupBackground.enabled = false;
		labelMessage.text = string.Format(Localization.Localize(messageKey), val);
		this.methodYes = methodYes;
		buttonYesNo.SetActive(true);
		
		gameObject.SetActive(true);
	}
	
	public void ClosePopup()
	{
		gameObject.SetActive(false);
		// Closing any popup cancels a pending quit, so the next back on the main menu asks again.
		GuiManager.Instance.quiting = false;
	}
}
