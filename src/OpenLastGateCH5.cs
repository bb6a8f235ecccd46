/*
 * Hides both gates on load from checkpoint 14, or on player entry once no object tagged
 * DementedHulk remains.
 */
using UnityEngine;

public class OpenLastGateCH5 : MonoBehaviour {
	public bool onlyOnce;
	
	public GameObject gateRight;
	public GameObject gateLeft;
	
	void Start () {
		if(StartGame.Checkpoint >= 14){
			gateRight.SetActive(false);
			gateLeft.SetActive(false);
		}
		
	}
	
	
	void Update () {
	

	}
	
	void OnTriggerEnter (Collider col){
		if(col.tag == "Player"){
			if(onlyOnce == false){
			
			GameObject findHulk = GameObject.FindGameObjectWithTag ("DementedHulk");
			if (findHulk == null) {
			
				// Latched only on success, so an entry while the hulk exists can be retried later.
				onlyOnce = true;
			
				gateRight.SetActive(false);
		
				gateLeft.SetActive(false);
				
				}
			
			
			
		}
	}
}
}
