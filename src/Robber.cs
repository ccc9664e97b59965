using UnityEngine;

/// <summary>
/// Serializable so entries can be edited in the inspector list on MainGame, like HotelGuest.
/// </summary>
[System.Serializable]
public class Robber {
	public string NameIdentifier;
	public int Reputation = 1;
}
