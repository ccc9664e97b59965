using UnityEngine;

public class LoadLanguage : MonoBehaviour
{
    /// <summary>
    /// The UILocalize key becomes the current language name itself.
    /// </summary>
    void Awake()
    {
		// pega a localização no próprio objeto ao invés de por script
		GetComponent<UILocalize> ().key = Localization.instance.currentLanguage;
    }
}
