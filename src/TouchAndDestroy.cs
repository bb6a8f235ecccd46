using UnityEngine;

/// <summary>
/// Destroys the linked object when the player enters; the null check covers it already being gone.
/// </summary>
public class TouchAndDestroy : MonoBehaviour {

	public GameObject destroyObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player"){
			Invoke ("Message", 4f);
			if(destroyObject!=null)
				DestroyObject(destroyObject);
		}
	}
	

}
