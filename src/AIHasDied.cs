using UnityEngine;

public class AIHasDied : MonoBehaviour {

	public GameObject target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void AIDied(){
	
		// Every call triggers one boss hit reaction on the target's BossController.
		BossController BC =  target.GetComponent<BossController>();
		
		BC.BossGetHit();
		
		
		
	}
}
