/*
 * Drives the boss-fight waves and the finale from the shared counters in StaticVariableManager.
 * Update polls them each frame. The startSpawnAI flag schedules the first pillar, exact counter
 * values trigger the next three pillars, and the final values start DoStuff. DoStuff shows the
 * force field, rays, mirror and other finale objects in timed steps. Each stage has its own latch
 * flag so it fires once.
 */
using UnityEngine;
using System.Collections;

public class FinaLActions : MonoBehaviour {
	
	public GameObject rock;
	public GameObject burn;
	public GameObject rays;
	public GameObject mirror;
	public GameObject forceField;
	public GameObject ghost;
	public GameObject spawnMirrorEffect;
	public GameObject spawnMirrorLocation;

	public AudioClip teleport_spell;
	public AudioClip bossNoooo;
	public ParticlePlayground.PlaygroundParticlesC playground_particles;
	
	public GameObject boss;
	
	/// <summary>
	/// Flags read by Update to keep growing the force field and rays between the coroutine's steps.
	/// </summary>
	private bool doIt;
	private bool doItForRays;
	
	public GameObject pillar1;
	public GameObject pillar2;
	public GameObject pillar3;
	public GameObject pillar4;
	
	public bool onlyOnce1;
	public bool onlyOnce2;
	public bool onlyOnce3;
	public bool onlyOnce4;
	
	public bool finalTrigger;
	
	public AudioClip spawn1Sound;
	public AudioClip spawn2Sound;
	
	public GameObject bossMusic;

	
	// Use this for initialization
	void Start () {
		rock.SetActive(false);
		rays.SetActive(false);
		mirror.SetActive(false);
		forceField.SetActive(false);
		ghost.SetActive(false);
		burn.SetActive(false);
		playground_particles.emit = false;
	
	}
	
	void Update (){
		
	// Exact counts of 4, 4 and 8 start the finale, and finalTrigger latches it.
	if(StaticVariableManager.firstAIisDead == 4 && StaticVariableManager.secondAIisDead == 4 && StaticVariableManager.thirdAIisDead == 8 && finalTrigger == false){
		finalTrigger = true;
		
		StartCoroutine( DoStuff() );

		
	}
		
		
		if(doIt == true){
	// Each frame the scale moves a fraction 0.5 × deltaTime of the remaining gap toward 80. Over
	// the three seconds doIt is set, about e^-1.5 ≈ 0.22 of the gap is left, so a scale of 1
	// reaches about 62.
	forceField.transform.localScale = Vector3.Lerp(forceField.transform.localScale, new Vector3(80f, 80f, 80f), 0.5f * Time.deltaTime);
	}
	
	if(doItForRays == true){
	// Same easing at rate 0.2 for the two seconds the flag is set, closing only about a third of
	// the gap to 0.5.
	rays.transform.localScale = Vector3.Lerp(rays.transform.localScale, new Vector3(0.5f, 0.5f, 0.5f), 0.2f * Time.deltaTime);
	}
		
		
		
		
		
//Spawning----------------------------------------------------
	if(StaticVariableManager.startSpawnAI == true && onlyOnce1 == false){
		Invoke("StartSpawn", 3);
		onlyOnce1 = true;
	}
	
		
		// Stages use ==, so each fires only while its counters hold exactly these values. Pillar 2
		// needs first and second at 2, pillar 3 needs third at 4, and pillar 4 needs first at 4
		// and third at 6.
		if(StaticVariableManager.firstAIisDead == 2 && StaticVariableManager.secondAIisDead == 2&& onlyOnce2 == false){
		AudioSource.PlayClipAtPoint(spawn2Sound, this.transform.position, 0.9f);
		onlyOnce2 = true;
		SpawnFinalEenemiesCh5 script = pillar2.GetComponent<SpawnFinalEenemiesCh5>();
		script.BeginSpawn();
		
		}
		if(StaticVariableManager.thirdAIisDead == 4 && onlyOnce3 == false){
		AudioSource.PlayClipAtPoint(spawn1Sound, this.transform.position, 0.9f);
		onlyOnce3 = true;
		SpawnFinalEenemiesCh5 script = pillar3.GetComponent<SpawnFinalEenemiesCh5>();
		script.BeginSpawn();
		
		}
		
		if(StaticVariableManager.firstAIisDead == 4 && StaticVariableManager.thirdAIisDead == 6 && onlyOnce4 == false){
		AudioSource.PlayClipAtPoint(spawn2Sound, this.transform.position, 0.9f);
		onlyOnce4 = true;
		SpawnFinalEenemiesCh5 script = pillar4.GetComponent<SpawnFinalEenemiesCh5>();
		script.BeginSpawn();
		
		}
	}
	/// <summary>
	/// Invoked three seconds after startSpawnAI; it begins the first pillar's spawn, which itself
	/// waits six more seconds.
	/// </summary>
	public void StartSpawn () {
		AudioSource.PlayClipAtPoint(spawn1Sound, this.transform.position, 0.9f);
		SpawnFinalEenemiesCh5 script = pillar1.GetComponent<SpawnFinalEenemiesCh5>();
		script.BeginSpawn();
		
	}
	
	IEnumerator DoStuff()
{
	
	AudioSource.PlayClipAtPoint(bossNoooo, boss.transform.position, 0.8f);
	
	bossMusic.SetActive(false);
	
	doIt = true;
	
	BossController script = boss.GetComponent<BossController>();
	script.BeginAttacks();
	
	GameObject camera = GameObject.Find("FPSCamera");
	PP_Amnesia script1 = camera.GetComponent<PP_Amnesia>();
	script1.enabled = true;
	
	PP_Wiggle script2 = camera.GetComponent<PP_Wiggle>();
	script2.enabled = true;
	
	forceField.SetActive(true);
	
	// The force field grows and the camera effects run for these three seconds.
	yield return new WaitForSeconds(3.0f);
	
	//stop growing the force field
	doIt = false;
	
	//activate rays & stop effects
	rays.SetActive(true);
	doItForRays = true;

	script1.enabled = false;
	script2.enabled = false;
	
	Instantiate (spawnMirrorEffect, spawnMirrorLocation.transform.position, spawnMirrorLocation.transform.rotation);
	AudioSource.PlayClipAtPoint(teleport_spell, this.transform.position, 0.8f);
	
		yield return new WaitForSeconds(1f);
	rock.SetActive(true);
	mirror.SetActive(true);
	ghost.SetActive(true);
	burn.SetActive(true);
	playground_particles.emit = true;
	
	yield return new WaitForSeconds(1f);
	
	//stop ray full size 
	doItForRays = false;
	rays.SetActive(false);
}
}
