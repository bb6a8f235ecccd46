using UnityEngine;




public class StopEmitter : MonoBehaviour {

	public ParticleEmitter theEmitter;
	public float time;
	float counter;

	
	// Use this for initialization
	void Start () {
		counter = 0;

	}
	
	// Update is called once per frame
	void Update () {
		// Counts scaled time, so a paused game delays the stop.
		counter = counter + Time.deltaTime;
		
		if (counter >= time){
			// This stops new emission only; particles already emitted play out.
			theEmitter.emit = false;
		}
	}
}
