using UnityEngine;
using System.Collections.Generic;

public class PopupItems : MonoBehaviour {
	/// <summary>
	/// Filled by GuiManager with the item buttons of this popup as it creates them.
	/// </summary>
	public List<ItemButton> itemButtons;
}
