using UnityEngine;

public class ShatterSpell : MonoBehaviour {
	
	public float timer;


	// Use this for initialization
	void Start () {
	
	// The object removes itself timer seconds after it starts; a timer of 0 removes it at the end
	// of that frame.
	Destroy(gameObject, timer);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
}
