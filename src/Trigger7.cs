/*
 * Polls StaticVariableManager.bodyParts each frame and, once it reaches 1, shows a journal-entry
 * message, sets HUDIndicatorManager.showEntry7 and destroys the object.
 */
using UnityEngine;

public class Trigger7 : MonoBehaviour {
	
	private bool onlyonce;
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;
		if (HUDIndicatorManager.showEntry7 == 1)
		{
			// Destroy is deferred, so this keeps Update idle until removal.
			onlyonce = true;
			Destroy(this.gameObject.GetComponent<Trigger7>());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(StaticVariableManager.bodyParts >= 1 && onlyonce == false)
		{
			onlyonce = true;
			
			GameObject playerObject = GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = playerObject.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry!");
			HUDIndicatorManager.showEntry7 = 1;
			Destroy(gameObject);
		}
	}
}
