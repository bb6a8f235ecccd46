/*
 * Tints this object's renderer from the shared MainMenu.alreadyHasGame flag: white at start when
 * it is 1, grey every frame while it is 0, and red with a sound on hover. Pressing X sets the flag
 * to 0 and stores it under "AGameIsStarted".
 */
using UnityEngine;

public class ColorChangeForContinue : MonoBehaviour {

	public AudioClip selected;
	
void Start () 
{
	if (MainMenu.alreadyHasGame == 1){
		renderer.material.color = Color.white;
	}
}
	
void Update () 
{
	if(Input.GetKeyDown(KeyCode.X)){
		MainMenu.alreadyHasGame = 0;
		PlayerPrefs.SetInt("AGameIsStarted", MainMenu.alreadyHasGame);
	}
	
	if(MainMenu.alreadyHasGame == 0)
		{
			// Update runs every frame, so the grey tint applies right after X is pressed and
			// overrides any hover colour.
			renderer.material.color = new Color(0.28f, 0.28f, 0.28f, 0.7f);
		}

}

void OnMouseEnter(){
	
		if(MainMenu.alreadyHasGame == 1 && MainMenu.deactivate == false){
			renderer.material.color = Color.red;
			AudioSource.PlayClipAtPoint(selected, transform.position, 0.2f);
		}
}

void OnMouseExit () {
	
	if(MainMenu.alreadyHasGame == 1){
		renderer.material.color = Color.white;
	}
}

}
