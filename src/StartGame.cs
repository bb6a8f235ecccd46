/*
 * Spawns the player prefab at the scene start or at a saved checkpoint, then handles deaths, the
 * Escape menu and timed twin events. Awake reads the saved checkpoint and death count and picks
 * the spawn point. Start may resume a serialized level and schedules FindPlayer, which fills the
 * player reference and restores volume. Update turns three deaths into a delayed SpawnTwin, which
 * in turn schedules Survived to remove the twin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class StartGame : MonoBehaviour {
	
	public GameObject prefabToInstantiate = null; 
	public GameObject location = null;   
	public AudioClip line1;
	/// <summary>
	/// Saved checkpoint index read from PlayerPrefs; which spawn point it selects depends on the
	/// chapter, as the branches in Awake show.
	/// </summary>
	static public int Checkpoint;
	public GameObject checkpoint1 = null; 
	public GameObject checkpoint2 = null; 
	public GameObject checkpoint3 = null;
	public GameObject checkpoint4 = null;
	/// <summary>
	/// Picks the twin's spawn point in SpawnTwin: any value below 1 uses the no-checkpoint point,
	/// and 1 to 4 use the numbered points.
	/// </summary>
	static public int resurectPosition;
	static public int deathCounter;
	private GameObject player;
	public GameObject evilTwin = null;
	public GameObject noCheckpointSpawnEvilHere = null; 
	public GameObject spawnEvilHere1 = null; 
	public GameObject spawnEvilHere2 = null; 
	public GameObject spawnEvilHere3 = null; 
	public GameObject spawnEvilHere4 = null; 
	public AudioClip spawnTwinSound;
	public AudioClip removeTwinSound;
	public GameObject optionMenu;
	public GameObject journal;
	static public bool optionsAreOpen;
	static public bool optionsVisible;
	private bool options_lock;
	public int chapterNumber;
	public int maximumM;
	public GameObject ParticlePrefab;
	private GameObject instantiated;


	void Awake () {
		Application.targetFrameRate = 60;
		// Audio stays muted until FindPlayer restores the saved SoundVolume about 0.2 seconds
		// after Start.
		AudioListener.volume = 0;
		NGUITools.SetActive(optionMenu.gameObject, false);
		optionsAreOpen = false;
		optionsVisible = true;
		// GetInt gives 0 for a missing key, so with no saved checkpoint the player spawns at
		// location.
		Checkpoint = PlayerPrefs.GetInt("StartGame_Checkpoint");
		deathCounter = PlayerPrefs.GetInt("StartGame_deathCounter");
		
		chapterNumber = Application.loadedLevel;
		PlayerPrefs.SetInt("chapterNumber", chapterNumber);
		

		Debug.Log("Chapter number" + chapterNumber);
		Debug.Log("Checkpoint number" + Checkpoint);
		 // A checkpoint saved in another chapter falls back to the start location. For example,
		 // Checkpoint 4 in chapter 3 matches here, while Checkpoint 4 in chapter 2 skips to the
		 // checkpoint2 branch.
		 if (Checkpoint == 0 || (Checkpoint == 2 && chapterNumber != 1)||( Checkpoint == 4 && chapterNumber != 2)||(Checkpoint == 7 && chapterNumber != 3)||(Checkpoint == 11 && chapterNumber != 4)){
			 Instantiate(prefabToInstantiate, location.transform.position, location.transform.rotation);
			 StartCoroutine(SayVoiceLine1());
		}
		else if ((Checkpoint == 1 && chapterNumber == 1) || (Checkpoint == 3 && chapterNumber == 2) ||(Checkpoint == 5 && chapterNumber == 3)||(Checkpoint == 8 && chapterNumber == 4)||(Checkpoint == 12 && chapterNumber == 5)) {
			// The player spawns 1.5 units below the marker, so a marker at y 3 puts the player at
			// y 1.5.
			Instantiate(prefabToInstantiate, checkpoint1.transform.position-new Vector3(0,1.5f,0), checkpoint1.transform.rotation);
		} 
		 else if ((Checkpoint == 2 && chapterNumber == 1) ||(Checkpoint == 4 && chapterNumber == 2)||(Checkpoint == 6 && chapterNumber == 3)||(Checkpoint == 9 && chapterNumber == 4) ||(Checkpoint == 13 && chapterNumber == 5)) {
			Instantiate(prefabToInstantiate, checkpoint2.transform.position-new Vector3(0,1.5f,0), checkpoint2.transform.rotation);
		} 
		else if ((Checkpoint == 7 && chapterNumber == 3)||(Checkpoint == 10 && chapterNumber == 4)||(Checkpoint == 14 && chapterNumber == 5)) {
			Instantiate(prefabToInstantiate, checkpoint3.transform.position-new Vector3(0,1.5f,0), checkpoint3.transform.rotation);
		} 
		else if (Checkpoint == 11 && chapterNumber == 4) {
			Instantiate(prefabToInstantiate, checkpoint4.transform.position-new Vector3(0,1.5f,0), checkpoint4.transform.rotation);
		}



	}
	// Use this for initialization
	void Start () {
		if (LevelSerializer.CanResume && ScryingWeapon.cameFromMirror == false)
		{
			Debug.Log ("Attempting to load");
			if (!LevelSerializer.IsDeserializing)
			LevelSerializer.Resume();
		}
		
		// Cleared so that later loads resume again unless the flag is set anew.
		ScryingWeapon.cameFromMirror = false;
		
		// The player stays null until this runs; SpawnTwin and Survived use it and run seconds
		// later.
		Invoke("FindPlayer", 0.2f);
		options_lock = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(deathCounter >= 3 ) {
			Invoke("SpawnTwin", 4.0f);
			// Resetting to 0 schedules one SpawnTwin per three deaths instead of one on every
			// frame.
			deathCounter = 0;
		}

		if (Input.GetKeyUp(KeyCode.Escape) && EndBossTriggerCh5.canPress == false) {
			optionsVisible = !optionsVisible;
		}
		
		// optionsAreOpen keeps this block from running again on each frame while the menu is up;
		// the cursor lock flips only when the journal is not showing.
		if (optionsVisible == false &&(optionsAreOpen == false && vp_PlayerDamageHandler.PlayerIsDead == false)) {
			if(ScryingWeapon.journalIsOn == false) {
				Screen.lockCursor = !Screen.lockCursor;
			}
			ScryingWeapon.journalOn = true;
			ScryingWeapon.optionsAreOn = true;
			NGUITools.SetActive(journal.gameObject, false);
			NGUITools.SetActive(optionMenu.gameObject, true);
			optionsAreOpen = true;
		}


	}

	IEnumerator SayVoiceLine1() {
		yield return new WaitForSeconds(2);
		// The clip plays only when the saved voiceover setting is 1.
		if (line1 != null && StaticVariableManager.canPlayVoiceover == 1) {
				AudioSource.PlayClipAtPoint(line1, transform.position, 0.7f);
		}
	}

	void SpawnTwin() {
		// An existing twin found by its clone name is removed before the new one spawns.
		GameObject eTwin = GameObject.Find("AIEvilTwin(Clone)");
		if(eTwin != null) {
			Destroy(eTwin);
		}
		vp_SimpleHUD HUD = player.GetComponent<vp_SimpleHUD>();
		HUD.PassOutsideMessage("A disturbing presence is close!");
		AudioSource.PlayClipAtPoint(spawnTwinSound, transform.position, 0.8f);
		if (resurectPosition < 1) {
			Instantiate(evilTwin, noCheckpointSpawnEvilHere.transform.position, noCheckpointSpawnEvilHere.transform.rotation);
			}
		if (resurectPosition == 1) {
			Instantiate(evilTwin, spawnEvilHere1.transform.position, spawnEvilHere1.transform.rotation);
		}
		if (resurectPosition == 2) {
			Instantiate(evilTwin, spawnEvilHere2.transform.position, spawnEvilHere2.transform.rotation);
			}
		if (resurectPosition == 3) {
			Instantiate(evilTwin, spawnEvilHere3.transform.position, spawnEvilHere3.transform.rotation);
		}
		// A resurectPosition above 4 matches no branch, so no twin spawns.
		if (resurectPosition == 4) {
			Instantiate(evilTwin, spawnEvilHere4.transform.position, spawnEvilHere4.transform.rotation);
		}
		// A twin still pending is timed anew, so an earlier timer does not remove this one.
		CancelInvoke("Survived");
		Invoke("Survived", 110f);
	}
	
	void FindPlayer() {
		player = GameObject.Find ("AdvancedDemoPlayer(Clone)");
		float globalSoundVolume = PlayerPrefs.GetFloat ("SoundVolume");
		AudioListener.volume = globalSoundVolume;
	}

	/// <summary>
	/// Runs 110 seconds after the latest SpawnTwin and leaves a particle effect where the twin
	/// stood before destroying it.
	/// </summary>
	void Survived() {
		GameObject eTwin = GameObject.Find("AIEvilTwin(Clone)");
		if(eTwin != null) {
			instantiated = (GameObject) Instantiate(ParticlePrefab, eTwin.transform.position, eTwin.transform.rotation);
			Destroy(eTwin);
		}
		vp_SimpleHUD HUD = player.GetComponent<vp_SimpleHUD>();
		HUD.PassOutsideMessage("The dark presence is gone!");
		AudioSource.PlayClipAtPoint(removeTwinSound, transform.position, 0.9f);
	}

}
