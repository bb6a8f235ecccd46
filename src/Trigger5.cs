/*
 * Shows a journal-entry message when the player enters this trigger and sets
 * HUDIndicatorManager.showEntry5; Start removes only this component when the flag is already 1.
 */
using UnityEngine;

public class Trigger5 : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		if (HUDIndicatorManager.showEntry5 == 1)
		{
			Destroy(this.gameObject.GetComponent<Trigger5>());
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
			GameObject playerObject = GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = playerObject.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry!");
			HUDIndicatorManager.showEntry5 = 1;
			// Removes the whole game object, not just this component.
			Destroy(gameObject);
		}
	}
}
