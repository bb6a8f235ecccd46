/*
 * While a solid collider tagged Horror stays inside this trigger, frame time is summed and, each
 * time it reaches Rate, GotHit is called on that object's AdvancedAiEnemy.
 */
using UnityEngine;

public class InstaKillEnemy : MonoBehaviour
{
	public float Damage=15f;
	bool doDamage;
	public GameObject theTarget;
	public GameObject prefabToInstantiate;
	private float Rate=1f;
	private float RateCount;
	public int counter=8;

	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerStay (Collider col)
	{
		if(col.tag=="Horror")
		{
			
			if(!col.isTrigger)
			{	
				theTarget=col.gameObject;
				// Single shared timer: with Rate 1 and Damage 15, an enemy staying three seconds
				// takes three hits of 15, and counter drops from 8 to 5.
				RateCount +=Time.deltaTime;
				if(RateCount>=Rate && (theTarget!=null))
				{
					
					AdvancedAiEnemy AIEnemyScript = theTarget.GetComponent<AdvancedAiEnemy>();
					AIEnemyScript.GotHit(Damage);
					RateCount=0;
					counter--;
				}
			}
		}
	}
	
}
