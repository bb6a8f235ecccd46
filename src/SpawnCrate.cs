using UnityEngine;

public class SpawnCrate : MonoBehaviour {

public GameObject theCrate;

	// Use this for initialization
	void Start () {
	
		// One crate is spawned at this spawner's own position and rotation when it starts.
		Instantiate(theCrate, transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
