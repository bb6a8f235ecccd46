using UnityEngine;

public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Application.Quit is ignored in the editor, so only the log line shows there.
	/// </summary>
	void OnClick () {
		
		Debug.Log("i'm closing the application");
		Application.Quit();
		
	}
	
	
}
