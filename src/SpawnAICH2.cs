/*
 * On the first player entry, shocks the HUD and spawns three copies of one prefab, one at each
 * location.
 */
using UnityEngine;

public class SpawnAICH2 : MonoBehaviour {
	public GameObject prefabToInstantiate;
	public GameObject location1;
	public GameObject location2;
	public GameObject location3;
	
	private bool onlyOnce;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		}
		
	void OnTriggerEnter (Collider col){
			
		// onlyOnce starts false by default and is set before spawning, so entering again does
		// nothing.
		if(col.tag == "Player" && onlyOnce == false){
			onlyOnce = true;
			vp_SimpleHUD script = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();	
			script.Shock();	
				
			Instantiate (prefabToInstantiate, location1.transform.position, location1.transform.rotation);
			Instantiate (prefabToInstantiate, location2.transform.position, location2.transform.rotation);
			Instantiate (prefabToInstantiate, location3.transform.position, location3.transform.rotation);
		}
	}
}
