/*
 * On click, closes the options panel and clears every open-menu flag held by MainMenu,
 * MainMenu_Demo, ScryingWeapon and StartGame together.
 */
using UnityEngine;

public class MainMenu_CloseOptions : MonoBehaviour
	{
    public GameObject pauseMenu;
    
	// Use this for initialization
	void Start ()
        {
		// GameObject.Find returns only active objects, so OptionsGUI must be active when Start
		// runs for the click to have a panel to hide.
		pauseMenu = GameObject.Find ("OptionsGUI");
		}

	// Update is called once per frame
	void Update ()
        {
		}
    
	void OnClick()
        {
        NGUITools.SetActive (pauseMenu.gameObject, false);
        MainMenu.deactivate = false;
		MainMenu.options = false;
		MainMenu_Demo.deactivate = false;
		MainMenu_Demo.options = false;
		ScryingWeapon.journalOn = false;
		ScryingWeapon.optionsAreOn = false;
		StartGame.optionsAreOpen = false;
		}
}
