using UnityEngine;

public class TouchMakeActive : MonoBehaviour {
	public GameObject targetObject;
	public bool onlyOnce;
	// Use this for initialization
	void Start () {
		onlyOnce = false;
		// The target stays hidden until the player touches the trigger, which then removes itself.
		targetObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter (Collider col){
		
		if(col.tag == "Player"){
			onlyOnce = true;
			targetObject.SetActive(true);
	
		 DestroyObject(this.gameObject);
		}
	}
}
