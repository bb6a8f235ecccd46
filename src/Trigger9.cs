/*
 * Shows a journal-entry message the first time the player enters this trigger, sets
 * HUDIndicatorManager.showEntry9 and destroys the object.
 */
using UnityEngine;

public class Trigger9 : MonoBehaviour {
	
	private bool onlyonce;
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;
		if (HUDIndicatorManager.showEntry9 == 1)
		{
			Destroy(this.gameObject.GetComponent<Trigger9>());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player" && onlyonce == false)
		{
			// Destroy applies at frame end, so this flag blocks repeat entries before then.
			onlyonce = true;
			GameObject playerObject = GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = playerObject.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry!");
			HUDIndicatorManager.showEntry9 = 1;
			Destroy(gameObject);
		}
	}
}
