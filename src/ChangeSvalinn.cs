using UnityEngine;

public class ChangeSvalinn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// This toggles renderer visibility and does not change any colour.
	/// </summary>
	public void ColorChangeRed () {
		
		gameObject.renderer.enabled= false;
	}
	
	public void ColorChangeBlue () {
		
		gameObject.renderer.enabled= true;
	}
}
