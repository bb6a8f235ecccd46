/*
 * Copies the game's static progress values into PlayerPrefs keys so that a later scene can read
 * them back. Weapons, health, checkpoint, HUD entry flags, ammo, deaths, mana and soul and body
 * counts are written one key at a time. LoadMyGuns reads the weapon and ammo keys, and
 * StartGameButton deletes these keys when a new game begins. Changing a key name here breaks every
 * reader of that key.
 */
using UnityEngine;

public class GameSave : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Writes values only. Nothing is read back or checked, so whatever the statics hold at call
	/// time becomes the stored state.
	/// </summary>
	public void Save(){
		
		// Each weaponN value is treated as owned only when it equals 1, as LoadMyGuns checks.
		PlayerPrefs.SetInt("weapon1", CheckForAGun.weapon1);
		PlayerPrefs.SetInt("weapon2", CheckForAGun.weapon2);
		PlayerPrefs.SetInt("weapon3", CheckForAGun.weapon3);
		PlayerPrefs.SetInt("weapon4", CheckForAGun.weapon4);
		PlayerPrefs.SetInt("weapon5", CheckForAGun.weapon5);
		PlayerPrefs.SetInt("weapon6", CheckForAGun.weapon6);
		PlayerPrefs.SetInt("weapon7", CheckForAGun.weapon7);
		// Health is the only float written here, so it must be read back with GetFloat.
		PlayerPrefs.SetFloat("vp_DamageHandler_currentHP", Checkpoint.currentHP);
		
		// Uses the checkpoint index that LoadMyGuns also reads from StartGame.Checkpoint.
		PlayerPrefs.SetInt("StartGame_Checkpoint", StartGame.Checkpoint);
		// Twenty HUD entry flags are stored under numbered keys, one per entry.
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry1", HUDIndicatorManager.showEntry1);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry2", HUDIndicatorManager.showEntry2);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry3", HUDIndicatorManager.showEntry3);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry4", HUDIndicatorManager.showEntry4);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry5", HUDIndicatorManager.showEntry5);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry6", HUDIndicatorManager.showEntry6);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry7", HUDIndicatorManager.showEntry7);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry8", HUDIndicatorManager.showEntry8);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry9", HUDIndicatorManager.showEntry9);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry10", HUDIndicatorManager.showEntry10);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry11", HUDIndicatorManager.showEntry11);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry12", HUDIndicatorManager.showEntry12);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry13", HUDIndicatorManager.showEntry13);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry14", HUDIndicatorManager.showEntry14);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry15", HUDIndicatorManager.showEntry15);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry16", HUDIndicatorManager.showEntry16);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry17", HUDIndicatorManager.showEntry17);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry18", HUDIndicatorManager.showEntry18);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry19", HUDIndicatorManager.showEntry19);
		PlayerPrefs.SetInt("HUDIndicatorManager_showEntry20", HUDIndicatorManager.showEntry20);
		// Clip and bullet counts go to the keys that LoadMyGuns reads in Awake and passes to
		// AddItem and AddAmmo.
		PlayerPrefs.SetInt("HUDRevolverClips_numberClips", HUDRevolverClips.numberClips);
		PlayerPrefs.SetInt("HUDRevolverClips_numberBullets", HUDRevolverClips.numberBullets);
		Debug.Log("SavedNUmber of clips:" + HUDRevolverClips.numberClips);
		
		// The death count and the maximum mana raised by the mana pickups.
		PlayerPrefs.SetInt("StartGame_deathCounter", StartGame.deathCounter);
		PlayerPrefs.SetInt("HUDManaManager_maximumMana", HUDManaManager.maximumMana);
		// Soul total as increased by GiveSouls.
		PlayerPrefs.SetInt("SoulNumber", StaticVariableManager.soulNumber);
        PlayerPrefs.SetInt("BodyNumber", StaticVariableManager.bodyParts);

	}
	
	public void Load(){
		
	}
	
	
}
