/*
 * Adds one to a shared StaticVariableManager death counter chosen by this object's tag, then logs
 * all three counters.
 */
using UnityEngine;

public class TrackAIDeaths : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void FuckOffAndDie()
	{
		// Counting happens only while canCount is true; any other tag changes no counter but still
		// logs the totals.
		if(gameObject.tag == "Horror" && StaticVariableManager.canCount)
		{
			StaticVariableManager.firstAIisDead = StaticVariableManager.firstAIisDead +1;
			
		} 
		if(gameObject.tag == "Spider" && StaticVariableManager.canCount)
		{
			StaticVariableManager.secondAIisDead = StaticVariableManager.secondAIisDead +1;
		}
		if(gameObject.tag == "SpiritForm" && StaticVariableManager.canCount)
		{
			StaticVariableManager.thirdAIisDead = StaticVariableManager.thirdAIisDead +1;
			
		} 
			Debug.Log("firstAIisDead" + StaticVariableManager.firstAIisDead);
			Debug.Log("secondAIisDead" + StaticVariableManager.secondAIisDead);
			Debug.Log("thirdAIisDead" + StaticVariableManager.thirdAIisDead);
		
			} // FuckOffAndDie
} // class TrackAIDeaths
