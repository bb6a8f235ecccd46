/*
 * The first player entry posts a journal notice, sets the static showEntry10 flag and destroys the
 * trigger object; when the flag is already 1, Start removes this component so the notice never
 * repeats.
 */
using UnityEngine;

public class Trigger10 : MonoBehaviour {
	
	/// <summary>
	/// Guards against a second entry arriving before the destroy takes effect.
	/// </summary>
	bool onlyonce;

	// Use this for initialization
	void Start () {
	
		onlyonce = false;

		if(HUDIndicatorManager.showEntry10 == 1)
		Destroy (this.gameObject.GetComponent<Trigger10>());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && onlyonce == false) {
			onlyonce = true;
			GameObject Player=GameObject.Find("AdvancedDemoPlayer(Clone)");
			vp_SimpleHUD HUD = Player.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("New journal entry!");
			HUDIndicatorManager.showEntry10 = 1;
			Destroy(this.gameObject);
		}
	}
}
