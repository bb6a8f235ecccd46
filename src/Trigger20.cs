/*
 * Shows a journal-entry message the first time the player enters this trigger and sets
 * HUDIndicatorManager.showEntry20, removing only this component; the game object stays.
 */
using UnityEngine;

public class Trigger20 : MonoBehaviour {
	
	private bool onlyonce;
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;
		if (HUDIndicatorManager.showEntry20 == 1)
		{
			Destroy(this.gameObject.GetComponent<Trigger20>());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			// Destroy applies at frame end, so this flag blocks a second entry before then.
			if(onlyonce == false)
			{
				onlyonce = true;
				
				vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
				HUD.PassOutsideMessage("New journal entry!");
				HUDIndicatorManager.showEntry20 = 1;
				Destroy(this.gameObject.GetComponent<Trigger20>());
			}
		}
	}
}
