using UnityEngine;

/// <summary>
/// Handles the back key and touch input. The back key closes the active menu or popup.
/// A touch on an object either catches a guest during play or opens the decoration popup
/// while the hotel is being edited.
/// </summary>

public class InputController : MonoBehaviour
{
	public Camera gameCamera;
		
	/// <summary>
	/// The back key is handled before touches so a popup closed by back cannot also receive a touch
	/// in the same frame; Chartboost gets first claim on it.
	/// </summary>
	void Update()
	{
		// [OBS.:] Esse statement do BackButton so esta aqui (ao
		// invés de estar na GuiManager) para contornar um bug estranho
		// que parece estar relacionado a ordem de execução dos
		// scripts. Funciona idependente dos scripts estarem na ordem
		// de execução apropriada ou não. Padrão de execução da Unity:
		// MainGame: Update
		// GuiManager: Update
		// InputController: Update
		// Note que isso nao deveria acontecer pois o GuiManager está em uma
		// ordem de execução prioritária.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			// Confere se não apertou back em um botão do ChartBoost
			// caso positivo, retorna
			if (ChartboostSDK.CBExternal.onBackPressed())
			{
				// Chartboost consumed the back press for its own ad view, so no menu or popup is
				// closed.
				return;
			}
			if (GuiManager.Instance.activeMenu != null)
			{
				Debug.Log ("Nome menu: " + GuiManager.Instance.activeMenu.name);

				//fechar popup
				if(GuiManager.Instance.popup.gameObject.activeSelf == true)
				{
					// A popup showing only OK is confirmed with OK; a Yes/No popup is answered
					// with No, so back never accepts a question.
					if(GuiManager.Instance.popup.buttonOk.activeSelf == true)
						GuiManager.Instance.ButtonPopupOk();
					else
						GuiManager.Instance.ButtonPopupNo();
				}
				//fechar menu
				else
				{
					// Matching is by GameObject name, so renaming a menu in the scene silently
					// drops its back-key handling.
					switch(GuiManager.Instance.activeMenu.name)
					{
						//roulete close
						case "Menu - Roullete":
							GuiManager.Instance.CloseMenuRoulette();
							break;
						//main menu
						case "Menu - Main": 
							// The first back on the main menu asks to quit; a second back while
							// that quit popup is up closes it instead.
							if(GuiManager.Instance.quiting == false)
								GuiManager.Instance.PopupCloseGame();
							else
								GuiManager.Instance.popup.ClosePopup();
							break;
						//store close
						case "Menu - Store": 
							GuiManager.Instance.CloseStore();
							break;
						//options close
						case "Menu - Options": 
							GuiManager.Instance.ClosePopupMenu_ButtonBack();
							// The options menu returns to the main menu, so activeMenu is set here
							// to keep the next back press routed correctly.
							GuiManager.Instance.activeMenu = GuiManager.Instance.menuMain;
							break;
						//credits close
						case "Menu - Credits": 
							GuiManager.Instance.ClosePopupMenu_ButtonBack();
							// Credits sits under options, so the next back press must see options
							// as the active menu.
							GuiManager.Instance.activeMenu = GuiManager.Instance.menuOptions;
							break;
						//upgrades close
						case "Menu - Upgrades": 
							GuiManager.Instance.BackToStoreMenu();
							break;
						//guards close
						case "Menu - Guards": 
							GuiManager.Instance.BackToStoreMenu();
							break;
						//coins close
						case "Menu - Coins": 
							GuiManager.Instance.BackToStoreMenu();
							break;
						//decorations close
						case "Menu - Decorations": 
							// While a decoration is being previewed, back cancels the preview
							// instead of leaving the decorations menu.
							if(GuiManager.Instance.buttonConfirmDecoration.activeSelf)
								GuiManager.Instance.CancelItem();
							else
								GuiManager.Instance.BackToStoreMenu();
							break;
						//close Popup bottom decoration
						case "Popup bottom decoration": 
							GuiManager.Instance.ClosePopupDecoration();
							break;
						//close Popup middle decoration
						case "Popup middle decoration": 
							GuiManager.Instance.ClosePopupDecoration();
							break;
						//close Popup top decoration
						case "Popup top decoration": 
							GuiManager.Instance.ClosePopupDecoration();
							break;
						//close Popup wallpaper
						case "Popup wallpaper decoration": 
							GuiManager.Instance.ClosePopupDecoration();
							break;
						//close Popup floor decoration
						case "Popup floor decoration": 
							GuiManager.Instance.ClosePopupDecoration();
							break;
						//tutorial close
						case "Popup - Tutorial": 
							GuiManager.Instance.CloseTutorial();
							break;
						//pause
						case "Menu - In Game": 
							GuiManager.Instance.ButtonPause();
							break;
						//resume play
						case "Menu - Pause": 
							GuiManager.Instance.ResumePlay();
							break;
					}
				}
			}
			else if(GuiManager.Instance.activePopupDecorations != null)
			GuiManager.Instance.BackCategory();
        }
        
		// Every touch that began this frame is handled, so several guests can be caught with
		// separate fingers at once.
		if (Input.touchCount > 0)
		{
		int touchCount = Input.touchCount;
            for (int i = 0; i < touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                var screenPosition = touch.position;
				
				if (touch.phase == TouchPhase.Began)
				{
                    // Construct a ray from the current touch coordinates
                    Ray ray = gameCamera.ScreenPointToRay(screenPosition);
                    RaycastHit hit = new RaycastHit();
                    // Perform the raycast
                    if (Physics.Raycast(ray, out hit))
                    {
						//game
						if(MainGame.Instance.playing)
						{
							// Touches during pause or after the end of a run hit nothing even
							// though playing may still be true.
							if(MainGame.Instance.paused == false && MainGame.Instance.endGame == false)
							{
								// Each tag must sit on an object that has the matching component;
								// a Robber or HotelGuest tag without Guest, or a wave tag without
								// GuestWave, throws here.
								if(hit.transform.tag == "Robber")
								{
									hit.transform.GetComponent<Guest>().Catch();
								}
								else if(hit.transform.tag == "HotelGuest")
								{
									hit.transform.GetComponent<Guest>().Catch();
								}
								else if(hit.transform.tag == "RobberWave")
								{
									hit.transform.GetComponent<GuestWave>().Catch();
								}
								else if(hit.transform.tag == "HotelGuestWave")
								{
									hit.transform.GetComponent<GuestWave>().Catch();
								}
							}
						}
						//decorations
						else if(MainGame.Instance.editingHotel == true && GuiManager.Instance.popupDecorationOpened == false)
						{
							Debug.Log(hit.transform.name);
							// The decoration popup opens only when no message popup is showing.
							// The slot key is the sixth character of the parent's name, so parent
							// names need at least six characters.
							if(GuiManager.Instance.popup.gameObject.activeSelf == false)
								GuiManager.Instance.ButtonDecoration(hit.transform.parent.name[5].ToString(), hit.transform.name);
						}
                    }
				}
            }
        }
	}
}
