/*
 * Spawns one pillar's enemy wave for the boss fight. BeginSpawn schedules SpawnAI six seconds
 * later. SpawnAI creates up to four enemies with teleport effects and attaches to each an
 * AIHasDied component pointing at the boss. It then disables this pillar's trigger collider, shows
 * the soul urn and tells the boss to summon.
 */
using UnityEngine;

public class SpawnFinalEenemiesCh5 : MonoBehaviour {
	  public GameObject enemyType1;
	  public GameObject enemyType2;
	  public GameObject enemyType3;
	  public GameObject enemyType4;
	  public GameObject enemyLocation1;
	  public GameObject enemyLocation2;
	  public GameObject enemyLocation3;
	  public GameObject enemyLocation4;
	  
	  private bool selected;
	
	  public GameObject soulUrn;
	  
	  public GameObject boss;
	  
	  /// <summary>
	  /// Each holds the AIHasDied added to the most recent enemy of that slot.
	  /// </summary>
	  AIHasDied sc1;
	  AIHasDied sc2;
	  AIHasDied sc3;
	  AIHasDied sc4;
	  
	  
	public GameObject teleport;
	public AudioClip teleportSpawn;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BeginSpawn(){
		Invoke("SpawnAI", 6);
	}
	
	public void SpawnAI(){
		// Sets the shared canCount flag before any enemy exists.
		StaticVariableManager.canCount = true;
		AudioSource.PlayClipAtPoint(teleportSpawn, boss.transform.position, 0.8f);
		// Types and locations pair by number, and a null type skips its slot, so that slot's
		// location is never read.
		if(enemyType1 != null){
			GameObject enemyPrefab = Instantiate (enemyType1, enemyLocation1.transform.position, enemyLocation1.transform.rotation) as GameObject;
			Instantiate (teleport, enemyLocation1.transform.position, enemyLocation1.transform.rotation);
				
			// Adds the component by type name, and the cast gives access to target.
			sc1 = (AIHasDied) enemyPrefab.AddComponent("AIHasDied"); 
		 	sc1.target = boss;
			
		}
		if(enemyType2 != null){
			GameObject enemyPrefab2 = Instantiate (enemyType2, enemyLocation2.transform.position, enemyLocation2.transform.rotation) as GameObject;
			Instantiate (teleport, enemyLocation2.transform.position, enemyLocation2.transform.rotation);
		
			sc2 = (AIHasDied) enemyPrefab2.AddComponent("AIHasDied"); 
		 	sc2.target = boss;
			
		}
		if(enemyType3 != null){
			GameObject enemyPrefab3 = Instantiate (enemyType3, enemyLocation3.transform.position, enemyLocation3.transform.rotation) as GameObject;
			Instantiate (teleport, enemyLocation3.transform.position, enemyLocation3.transform.rotation);
		
			sc3 = (AIHasDied) enemyPrefab3.AddComponent("AIHasDied"); 
		 	sc3.target = boss;
			
		}
		if(enemyType4 != null){
			GameObject enemyPrefab4 = Instantiate (enemyType4, enemyLocation4.transform.position, enemyLocation4.transform.rotation) as GameObject;
			Instantiate (teleport, enemyLocation4.transform.position, enemyLocation4.transform.rotation);
		
			sc4 = (AIHasDied) enemyPrefab4.AddComponent("AIHasDied"); 
		 	sc4.target = boss;
			
		}
		
		
		 // Turns off this pillar's own box collider once its wave is out.
		 gameObject.GetComponent<BoxCollider>().enabled = false;
		 
		  soulUrn.SetActive(true);
		  
		  BossController script = boss.GetComponent<BossController>();
		  script.Summon();
		
	}
	

}
