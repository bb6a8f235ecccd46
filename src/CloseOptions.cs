using UnityEngine;

public class CloseOptions : MonoBehaviour {
    public GameObject pauseMenu; 		//variable for the gui

    // Use this for initialization
    void Start () 
    {
        // GameObject.Find only returns active objects, so "OptionsGUI" must be active when Start
        // runs.
        pauseMenu = GameObject.Find ("OptionsGUI");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // LINE: Close option boolean just like in main menu
        if (StartGame.optionsVisible && StartGame.optionsAreOpen)
        {
            // LINE: 2 Camera can be controlled once more
            NGUITools.SetActive(pauseMenu.gameObject, false);
            MainMenu.deactivate = false;
            MainMenu.options = false;
            
            // Minor graphical changes false will take away the skull and enable the bar
            ScryingWeapon.journalOn = false;
            ScryingWeapon.optionsAreOn = false;
            // Clearing optionsAreOpen makes this block run once per opening instead of every
            // frame.
            StartGame.optionsAreOpen = false;
            
            // Remove the cursor LOCKED TO THE SCREEN
            Screen.lockCursor = !Screen.lockCursor;
        }
	}
}
