using UnityEngine;

public class ToMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		// Loads the main menu scene without saving.
		Application.LoadLevel("MainMenu");
	}
}
