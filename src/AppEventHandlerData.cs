/*
 * Holds the game name and bundle version set in the scene, reachable through Instance once Awake
 * has run.
 */
using UnityEngine;

public class AppEventHandlerData : MonoBehaviour
{
	// Singleton
	
	private static AppEventHandlerData instance = null;
	
	public static AppEventHandlerData Instance
	{
		get { return instance; }
	}
	
	public string GameName;
	public string BundleVersion;
	
	void Awake()
	{
		instance = this;
	}
}
