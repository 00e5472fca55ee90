using System;

public class EventManager
{
	public static event EventHandler SaveCoins;
	public static event EventHandler EndRace;
	
	public static void OnSaveCoins()
	{
		// The events are static, so handlers stay across scene loads until removed.
		if (SaveCoins != null)
		{
			SaveCoins(null, EventArgs.Empty);
		}
	}
	
	// Called by the race code when a race ends
	public static void OnEndRace()
	{
		if (EndRace != null)
		{
			EndRace(null, EventArgs.Empty);
		}
	}
}
