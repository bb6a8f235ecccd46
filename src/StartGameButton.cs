/*
 * New game button: it shows the loading screen, hides the menu part and its camera, and then
 * resets PlayerPrefs while keeping the display and sound settings. It marks that a game exists,
 * loads "Act1_1", destroys the SteamManager reference and records the voiceover choice.
 */
using UnityEngine;

public class StartGameButton : MonoBehaviour {

	// Use this for initialization
	
	public GameObject loadingScreen;
	public GameObject deactivatePart1;
	public GameObject SteamManager;
	public Camera mainCamera;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick ()
	{
		// The loading screen is shown before the slow work below, so it is already visible while
		// the prefs are reset and the level load is requested.
		LoadingScreen loadingScreenScript = loadingScreen.GetComponent<LoadingScreen>();
		loadingScreenScript.ActivateLoadingScreen();
		deactivatePart1.SetActive(false);
		
		Camera thisCamera = mainCamera.GetComponent<Camera>();
		thisCamera.enabled = false;
		
		// DeleteAll also erases the quality, resolution, volume and voiceover keys. That is why
		// those values are taken from live settings and static fields and written again
		// afterwards.
		PlayerPrefs.DeleteAll();
		// Read from QualitySettings rather than PlayerPrefs, which has just been cleared.
		int qualityValue = QualitySettings.GetQualityLevel();
		
		// Keys other settings rely on are set here: 1 under "AGameIsStarted" is what
		// ColorChangeForContinue uses to tint the continue option white.
		MainMenu.alreadyHasGame = 1;
		PlayerPrefs.SetInt("AGameIsStarted", MainMenu.alreadyHasGame);
		
		PlayerPrefs.SetInt("QualityLevel", qualityValue);
        PlayerPrefs.SetString("ResolutionLevel", ResolutionSelection.resolutionSave);
        PlayerPrefs.SetFloat("SoundVolume", AudioListener.volume);
		
		// These keys are already gone after DeleteAll, so these deletions have no effect on the
		// outcome.
		PlayerPrefs.DeleteKey("__RESUME__");
		PlayerPrefs.DeleteKey("BodyNumber");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry1");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry2");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry3");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry4");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry5");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry6");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry7");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry8");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry9");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry10");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry11");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry12");
		PlayerPrefs.DeleteKey("HUDIndicatorManager_showEntry13");
		PlayerPrefs.DeleteKey("weapon1");
		PlayerPrefs.DeleteKey("weapon2");
		PlayerPrefs.DeleteKey("weapon3");
		PlayerPrefs.DeleteKey("weapon4");
		PlayerPrefs.DeleteKey("weapon5");
		PlayerPrefs.DeleteKey("weapon6");
		PlayerPrefs.DeleteKey("weapon7");
		PlayerPrefs.DeleteKey("StartGame_Checkpoint");
		PlayerPrefs.DeleteKey("StartGame_deathCounter");
		PlayerPrefs.DeleteKey("chapterNumber");
		PlayerPrefs.DeleteKey("HUDRevolverClips_numberClips");
		PlayerPrefs.DeleteKey("HUDRevolverClips_numberBullets");
		PlayerPrefs.DeleteKey("HUDManaManager_maximumMana");
		PlayerPrefs.DeleteKey("vp_DamageHandler_currentHP");
		PlayerPrefs.DeleteKey("SoulNumber");

		GameObject mainCam = GameObject.Find("FPSCamera");
		MainMenu main = mainCam.GetComponent<MainMenu>();
		
		
		Application.LoadLevel("Act1_1");
        Destroy(this.SteamManager);

        // Only the values 1 and 0 write the key. Any other value leaves "CanPlayVoiceovers"
        // missing, which GetInt reads as 0.
        if (EnableVoiceover.voiceOver == 1)
        {
            PlayerPrefs.SetInt("CanPlayVoiceovers", 1);
        }
        else if (EnableVoiceover.voiceOver == 0)
        {
            PlayerPrefs.SetInt("CanPlayVoiceovers", 0);
        } 

	}
	
}
