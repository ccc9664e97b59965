/*
 * Keeps one reusable local notification per NotificationType, each built in Awake with a fixed
 * title, a localized message and sound, and schedules or cancels them by type. Schedule picks the
 * stored notification for the type, cancels its earlier firing through CancelLocalNotification,
 * then sets the new fire date and sends it. Awake must run before either method, since both use
 * the notifications it creates.
 */
using UnityEngine;
using System;

public class NotificationManager : MonoBehaviour {
	
	private ELANNotification notificationRoulette, notificationComeback;
	
	public enum NotificationType{ Roulette, Comeback }
	
	
	private static NotificationManager instance= null;
	
	/// <summary>
	/// Falls back to a scene search when read before Awake has set instance; yields null if no
	/// NotificationManager exists.
	/// </summary>
	public static NotificationManager Instance
	{	get{
			if (instance == null)
			{
				instance = UnityEngine.Object.FindObjectOfType<NotificationManager>();
			}		
			return instance;
		}
	}
	
	
	// Use this for initialization
	void Awake () {
		instance = this;
		
		/************
		 * ROULETTE *
		 ***********/
		notificationRoulette = new ELANNotification();
	    notificationRoulette.ID = 1;			// Não alterar pois condiz com o valor do badge!
	    notificationRoulette.title = "Hotel Panic";
		notificationRoulette.message = Localization.Localize("RouletteNotification");
		notificationRoulette.useSound = true;
		
		/***********
		 * COMEBACK *
		 ***********/
		notificationComeback = new ELANNotification();
	    notificationComeback.ID = 2;		
	    notificationComeback.title = "Hotel Panic";
		notificationComeback.message = Localization.Localize("ComebackNotification");
		notificationComeback.useSound = true;
	}
		
	// Cria/atualiza uma notificação
	public void Schedule(NotificationType type, DateTime fireDate)
	{
		ELANNotification notification = new ELANNotification();
		
		switch(type)
		{
		case NotificationType.Roulette:
			notification = notificationRoulette;
			break;
		case NotificationType.Comeback:
			notification = notificationComeback;
			break;
		}
		// Cancela a notificação anterior (se houver)
		CancelLocalNotification(type);
		
		// The cancel just above clears the earlier firing of this type before the new date is
		// sent.
		notification.setFireDate(fireDate);
		notification.send();
	}
	
	// Cancela uma notificação
	public void CancelLocalNotification(NotificationType type)
	{
		switch(type)
		{
		case NotificationType.Roulette:
			notificationRoulette.cancel();
			break;
		case NotificationType.Comeback:
			notificationComeback.cancel();
			break;
		}
	}
}
