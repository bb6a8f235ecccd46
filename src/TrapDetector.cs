using UnityEngine;

/// <summary>
/// Trap volume that repeatedly damages a "SpiritForm" collider staying inside it, up to counter
/// hits.
/// </summary>
public class TrapDetector : MonoBehaviour
{
	
	public float Damage=100f;
	bool doDamage;
	public GameObject theTarget;
	public GameObject prefabToInstantiate;
	private float Rate=2f;
	private float RateCount;
	/// <summary>
	/// Hits left; once it reaches 0 the trap stops doing anything.
	/// </summary>
	public int counter=4;
	
	// Use this for initialization
	void Start ()
	{
		doDamage = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.tag == "SpiritForm" && counter>0) {
			// Only solid colliders count, so a spirit's own trigger volumes do not build up time.
			if (!col.isTrigger) {
				theTarget = col.gameObject;
				// Time builds up only while a spirit is inside, and it is not reset when the
				// spirit leaves.
				RateCount += Time.deltaTime;
				// With Rate 2, a hit lands after 2 seconds of accumulated stay, so 4 hits take at
				// least 8 seconds.
				if (RateCount >= Rate && (theTarget != null)) {
					AdvancedAiEnemy AIEnemyScript = theTarget.GetComponent<AdvancedAiEnemy> ();
					AIEnemyScript.GotHit (Damage);
					
					//make sounds come from the target of the beam, not from here
					Instantiate (prefabToInstantiate, theTarget.transform.position, Quaternion.identity);
					RateCount = 0;
					counter--;
				}
			}
		}
	}
	
}
