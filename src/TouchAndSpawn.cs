/*
 * Spawns one AIEnemy at location on the first player entry.
 */
using UnityEngine;

public class TouchAndSpawn : MonoBehaviour {
	  public GameObject AIEnemy;
	  public GameObject location;
	  private GameObject enemyPrefab;
	  public bool onlyOnce;
	
	// Use this for initialization
	void Start () {
		onlyOnce = false;
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col){
	if(col.tag == "Player"){
		if(onlyOnce == false){
		// Latched before the null check, so a missing location uses up the only chance.
		onlyOnce = true;
		if(location != null){
			enemyPrefab = Instantiate (AIEnemy, location.transform.position, location.transform.rotation) as GameObject;
		}
	 }
  }
}
}
