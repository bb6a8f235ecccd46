using UnityEngine;

public class SaveStartChapter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only an object tagged Player removes this trigger; anything else passes through.
	/// </summary>
	void OnTriggerEnter (Collider other) {
	if (other.gameObject.tag == "Player"){
	Destroy(this.gameObject);
  }
  
 }
}
