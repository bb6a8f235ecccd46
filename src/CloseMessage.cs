using UnityEngine;

public class CloseMessage : MonoBehaviour {
    public GameObject messageMenu; 		//variable for the gui


	void Start () 
	{

	}
	
	void Update () 
    {

	}

	/// <summary>
	/// NGUI calls OnClick when this object's collider is clicked.
	/// </summary>
	void OnClick () 
	{
        //The variable messageMenu is the message gameobject.
        //NGUITools deactivates the message menu and the main menu accepts clicks again
        NGUITools.SetActive(messageMenu.gameObject, false); 
        
        // Clears MainMenu.deactivate so that buttons checking it accept clicks again.
        MainMenu.deactivate = false;
	}
}
