/*
 * Serializable guest data: a name identifier and reputation, default one.
 */
using UnityEngine;

[System.Serializable]
public class HotelGuest {
	public string NameIdentifier;
	public int Reputation = 1;
}
