using UnityEngine;
using System;
using Steamworks;

//
// This file contains a simple version of the Steam .NET initialization code.
//

internal class SteamManager : MonoBehaviour {
	
	// Steam app id of the game.
	private const uint SteamAppId = 0;

	/// <summary>
	/// The properties below throw NullReferenceException if no instance exists yet.
	/// </summary>
	private static SteamManager m_instance;

	public static SteamStatsAndAchievements StatsAndAchievements {
		get {
			return m_instance.m_StatsAndAchievements;
		}
	}
	private SteamStatsAndAchievements m_StatsAndAchievements;
	
	public static bool Initialized {
		get {
			return m_instance.m_bInitialized;
		}
	}
	
	private bool m_bInitialized = false;
	private SteamAPIWarningMessageHook_t m_SteamAPIWarningMessageHook;
	
	private static void SteamAPIDebugTextHook(int nSeverity, System.Text.StringBuilder pchDebugText)
	{
		Debug.LogWarning(pchDebugText);
	}
	
	void Awake()
	{
		// Singleton
		if (m_instance != null)
		{
			// Only the first instance survives scene loads. Later copies remove their own
			// GameObject.
			Destroy(gameObject);
			return;
		}
		m_instance = this;
		DontDestroyOnLoad(gameObject);

		// Load statistics & achievements component
		m_StatsAndAchievements = GetComponent<SteamStatsAndAchievements>();

		// If RestartAppIfNecessary returns true, the game was not launched through Steam; Steam relaunches it and this instance shuts down.
		// If it returns false, you're all set and can continue with the game loaded.
		try {
			if (SteamAPI.RestartAppIfNecessary(new AppId_t(SteamAppId))) {
				Application.Quit();
				return;
			}
		}
		catch (System.DllNotFoundException e) { // We catch this exception here, as it will be the first occurrence of it.
			Debug.LogError("[Steamworks.NET] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e, this);
			
			Application.Quit();
			return;
		}

		
		// Initializes the Steamworks API.
		// If this returns false then this indicates one of the following conditions:
		// [*] The Steam client isn't running. A running Steam client is required to provide implementations of the various Steamworks interfaces.
		// [*] The Steamworks API library was built against a different version of the Steamworks API than the version of the Steamworks DLL.
		// [*] You're using a Steam account that doesn't own a license for this game.
		// [*] Your game is missing a steam_appid.txt file in the root folder of your game that contains the ID of your game.
		// Please see the Valve documentation for more information.
		// http://www.valvesoftware.com/sdk/
		m_bInitialized = SteamAPI.Init();
		// On failure the flag stays false, so OnEnable, Update and OnApplicationQuit skip every
		// Steam call.
		if (!m_bInitialized)
		{
			Debug.LogError("[Steamworks.NET] SteamAPI_Init() failed. Refer to Valve's documentation or the comment above this line for more information.", this);
			Debug.Log ("Quitting!");
			return;
		}
		
		// Check that Steam is running, the user is logged in
		if(!SteamUser.BLoggedOn())
		{
			Debug.LogError("[Steamworks.NET] Steam user must be logged in to play this game (SteamUser()->BLoggedOn() returned false).", this);
			Application.Quit();
			return;				
		}	
	}


	

	/// <summary>
	/// Registers the warning hook only once. The delegate is kept in a field so it is not collected
	/// while native code holds it.
	/// </summary>
	void OnEnable() {
		if (m_instance == null)
		{
			m_instance = this;
		}

		if (!m_bInitialized)
			return;

		if (m_SteamAPIWarningMessageHook == null)
		{
			// Set up our callback to recieve warning messages from Steam.
			// You must launch with "-debug_steamapi" in the launch args to recieve warnings.
			m_SteamAPIWarningMessageHook = new SteamAPIWarningMessageHook_t(SteamAPIDebugTextHook);
			SteamClient.SetWarningMessageHook(m_SteamAPIWarningMessageHook);
		}
	}
	
	void OnApplicationQuit()
	{
		if (!m_bInitialized)
			return;
		
		// Shutdown runs only when Init succeeded.
		SteamAPI.Shutdown();
	}

	
	/// <summary>
	/// Callbacks are dispatched only while this runs each frame.
	/// </summary>
	void Update()
	{
		if (!m_bInitialized)
			return;

		// Run Steam client callbacks
		SteamAPI.RunCallbacks();
	}
}
