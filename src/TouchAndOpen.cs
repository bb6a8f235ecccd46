/*
 * Starts with the shut object shown and the open one hidden. Player entry swaps them and shows a
 * door message four seconds later.
 */
using UnityEngine;

#pragma warning disable 168

public class TouchAndOpen : MonoBehaviour {

	public GameObject shut;
	public GameObject open;
	
	void Start () {
	
		shut.SetActive(true);
		
		open.SetActive(false);
	}
	
	void Update () {
	

	}
	
	void OnTriggerEnter (Collider col){
	
	if (col.tag == "Player"){
		
		Invoke("Message", 4);
		
		shut.SetActive(false);
		open.SetActive(true);
	
		}
	}	
	void Message(){
		vp_SimpleHUD script = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();	
		script.PassOutsideMessage("A door opened somewhere");
	}
}
