/*
 * Holds a list of item category button objects for a popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupCategoryItems : MonoBehaviour {
	public List<GameObject> itemCategoryButtons;
}
