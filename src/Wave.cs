/*
 * Groups the robbers and hotel guests of one wave on a floor, keeping count fields next to the
 * lists and passing wave-wide commands to each GuestWave. The Remove methods also decrement
 * MainGame's qytWaveGuests, but the Add methods leave it unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class Wave : MonoBehaviour {
	public bool available;
	public int qtyRobber;
	public int qtyHotelGuest;
	public List<GuestWave> robbers;
	public List<GuestWave> hotelGuests;
	public int floor;

	public void AddHotelGuest(GuestWave hotelGuest)
	{
		qtyHotelGuest++;
		hotelGuests.Add(hotelGuest);
	}

	public void AddRobber(GuestWave robber)
	{
		qtyRobber++;
		robbers.Add(robber);
	}


	public void RemoveHotelGuest(GuestWave hotelGuest)
	{
		MainGame.Instance.qytWaveGuests--;
		qtyHotelGuest--;
		hotelGuests.Remove(hotelGuest);
		
	}
	
	public void RemoveRobber(GuestWave robber)
	{
		MainGame.Instance.qytWaveGuests--;
		qtyRobber--;
		robbers.Remove(robber);
	}

	public void Thanks()
	{
		if(qtyHotelGuest>0){
			foreach(GuestWave g in hotelGuests){
				g.Thanks();
			}
		}
	}

	public void GoAway()
	{
		if(qtyRobber>0)
		{
			foreach(GuestWave g in robbers){
				g.GoAway();
			}
		}
	}

	public void EndGame()
	{
		if(qtyRobber>0)
		{
			int qty = robbers.Count;
			// Count is read once, so exactly that many calls are made, each on whatever entry sits
			// at index 0 at that moment.
			for(int i=0;i<qty;i++)
			{
				robbers[0].DisableGuest();
			}
		}
		if(qtyHotelGuest>0){
			int qty = hotelGuests.Count;
			for(int i=0;i<qty;i++)
			{
				hotelGuests[0].DisableGuest();
			}
		}
	}

	public void FinishWave()
	{
		if(qtyRobber>0)
		{
			foreach(GuestWave g in robbers){
				g.RunAwayEndWave();
			}
		}
		if(qtyHotelGuest>0){
			foreach(GuestWave g in hotelGuests){
				// Robbers always run away, but hotel guests that are already caught stay where
				// they are.
				if(!g.caught)
				{
					g.RunAwayEndWave();	
				}
			}
		}
	}


}
