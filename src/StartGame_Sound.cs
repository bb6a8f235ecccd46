using UnityEngine;

public class StartGame_Sound : MonoBehaviour {
	
	public static AudioListener listener;

	// Use this for initialization
	void Awake () {
		// The listener stays off for the first second of the scene.
		listener =  gameObject.GetComponent<AudioListener>();
		listener.enabled = false;
		Invoke ("ActivateSounds",1.0f);

	}
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void ActivateSounds () {
		listener.enabled = true;
	}
}
