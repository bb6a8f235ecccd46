/*
 * A trigger that damages the player on contact. When a Kaboom-tagged object enters, it is replaced
 * by a new kaboom at location and a delivery message is shown on the player's HUD.
 */
using UnityEngine;

public class TouchAndDie : MonoBehaviour {

	public GameObject kaboom;
	public GameObject newKaboomPrefab;
	public GameObject location = null; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col){
		if(col.tag == "Player") {
			// DontRequireReceiver keeps this silent if nothing on the collider handles Damage.
			col.SendMessage("Damage", 1.0f, SendMessageOptions.DontRequireReceiver);
		}
		if(col.tag == "Kaboom") {
			Destroy(col.gameObject);
			newKaboomPrefab = Instantiate (kaboom, location.transform.position, location.transform.rotation) as GameObject;
			vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
			HUD.PassOutsideMessage("Liquid Cuprastonite delivered in Main Hall!");
		}

	}
	
	
}
