using UnityEngine;

/// <summary>
/// Swaps the open door for the shut one and shows a HUD message 4 seconds later.
/// </summary>
public class TouchAndClose : MonoBehaviour {

	public GameObject shut;
	public GameObject open;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player"){
			// The message runs even if the player enters again; each entry schedules another one.
			Invoke ("Message", 4f);
			shut.SetActive(true);
			open.SetActive(false);
		}
	}
	
	void Message(){
		vp_SimpleHUD HUD = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
		HUD.PassOutsideMessage("A door is shut");
	}
}
