using UnityEngine;

/// <summary>
/// Holds no logic; each button's popupIndex is set in the Inspector.
/// </summary>
public class CategoryButton : MonoBehaviour {

	//Store the index for each button
	public int popupIndex;
	
}
