using UnityEngine;

public class ClearAllAIGhosts : MonoBehaviour {

	
	
	public bool onlyOnce;
	public GameObject[] ghosts;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "Player"){
			if(!onlyOnce){
				// Set before destroying, so only the first Player entry clears ghosts. Ghosts
				// spawned afterwards are not affected.
				onlyOnce = true;
				ghosts = GameObject.FindGameObjectsWithTag("Ghost");
				
				foreach(GameObject ghost in ghosts){
					
					Destroy(ghost);
					
				}
				
			}
		}
		
	}
}
