using UnityEngine;

public class SvalinnHit : MonoBehaviour {

	public AudioClip impactSfx;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision) {
		// One clip plays per contact point, so a multi-contact hit overlaps several copies.
		foreach (ContactPoint contact in collision.contacts) {
			AudioSource.PlayClipAtPoint(impactSfx, contact.point);
		}
		
	}

}
