/*
 * On the first player entry, plays a scraping clip and pushes the chair's rigidbody along world +Z
 * every frame for two seconds; Remove then stops the push and disables the sphere collider and
 * this script.
 */
using UnityEngine;

public class DragChair : MonoBehaviour {

	public AudioClip dragChairSound;
	
	bool doOnce;
	/// <summary>
	/// triggerOnce is never reset, so the sound and push happen once per chair.
	/// </summary>
	bool triggerOnce;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (doOnce) {
			rigidbody.AddForce (0f, 0, 5f);
			
			
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player" && !triggerOnce){
			AudioSource.PlayClipAtPoint(dragChairSound, transform.position, 1f);
			doOnce = true;
			triggerOnce = true;
			Invoke("Remove",2f);
		}
	}
	
	void Remove(){
		doOnce = false;
		this.gameObject.GetComponent<SphereCollider>().enabled=false;
		this.gameObject.GetComponent<DragChair>().enabled=false;
	}
}
