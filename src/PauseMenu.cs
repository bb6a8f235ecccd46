/*
 * Click handler that hides the "OptionsGUI" object and clears the pause and options flags in
 * MainMenu, ScryingWeapon and StartGame.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GameObject pauseMenu;

	// Use this for initialization
	void Start () {
		pauseMenu = GameObject.Find("OptionsGUI");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick () {
		 NGUITools.SetActive(pauseMenu.gameObject, false);
			MainMenu.deactivate = false;
			MainMenu.options = false;
			ScryingWeapon.journalOn = false;
		    ScryingWeapon.optionsAreOn = false;
		StartGame.optionsAreOpen = false;
		 // These two lines flip the current values rather than setting fixed ones, so they rely on
		 // each open having flipped them once.
		 Screen.lockCursor = !Screen.lockCursor;
		StartGame.optionsVisible = !StartGame.optionsVisible;
	}
}
