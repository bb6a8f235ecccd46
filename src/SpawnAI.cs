using UnityEngine;

public class SpawnAI : MonoBehaviour {

public GameObject prefabToInstantiate;
public GameObject location;


	// Use this for initialization
	void Start () {
// The AI appears 3 seconds after this object starts, at location's position and rotation, once
// only.
Invoke("InstantiateAI", 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void InstantiateAI() {
	
	Instantiate(prefabToInstantiate, location.transform.position, location.transform.rotation);
	
		
}
}
