/*
 * Once StaticVariableManager.bodyParts reaches 2, waits five seconds, then shows a journal-entry
 * message, sets HUDIndicatorManager.showEntry8 and destroys the object.
 */
using UnityEngine;

public class Trigger8 : MonoBehaviour {
	
	private bool onlyonce;
	
	// Use this for initialization
	void Start ()
	{
		onlyonce = false;
		if (HUDIndicatorManager.showEntry8 == 1)
		{
			Destroy(this.gameObject.GetComponent<Trigger8>());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(StaticVariableManager.bodyParts >= 2 && onlyonce == false)
		{
			// Set before Invoke so later frames don't queue further delayed calls.
			onlyonce = true;
			Invoke("SayIt", 5f);
		}
	}
	
	public void SayIt()
	{
		GameObject playerObject = GameObject.Find("AdvancedDemoPlayer(Clone)");
		vp_SimpleHUD HUD = playerObject.GetComponent<vp_SimpleHUD>();
		HUD.PassOutsideMessage("New journal entry!");
		HUDIndicatorManager.showEntry8 = 1;
		Destroy(gameObject);
	}
}
