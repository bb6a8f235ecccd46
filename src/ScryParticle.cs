/*
 * Every 8 s after a 0.1 s delay, plays the energy clip and particle system, but only while
 * ScryingWeapon's canPlay and canScry both equal 1.
 */
using UnityEngine;

public class ScryParticle : MonoBehaviour {
public ParticleSystem prefab;

public AudioClip	scryEnergy;

public GameObject theBall;



	void Start () {
	InvokeRepeating("CastLight", 0.1f, 8f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void CastLight () {
		if (ScryingWeapon.canPlay == 1 && ScryingWeapon.canScry == 1) {
		if(scryEnergy != null) {
		AudioSource.PlayClipAtPoint(scryEnergy, transform.position, 0.6f);
		prefab.Play();
		}
		}

	}
}
