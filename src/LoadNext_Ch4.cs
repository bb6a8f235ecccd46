/*
 * Ends the chapter when the player first enters the trigger. It darkens the ambient light, shakes
 * the HUD, plays a clip and freezes the player, then three seconds later activates the loading
 * screen found by name.
 */
using UnityEngine;

public class LoadNext_Ch4 : MonoBehaviour {
	
	public AudioClip thankYou;
	
	private bool onlyOnce;
	
	// Use this for initialization
	void Start () {
		onlyOnce = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col){
		
		if (col.tag == "Player"){
		if(onlyOnce == false){
			onlyOnce = true;
			RenderSettings.ambientLight = Color.black;
			
			
			vp_SimpleHUD script = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();	
			script.Shake();
			
			
			
			
			AudioSource.PlayClipAtPoint(thankYou, this.transform.position,1.0f);
			
			//freeze player
			StaticVariableManager.player.layer = 0;
			Input.ResetInputAxes();
			
			
			Invoke("FadeToBlack", 3);
			
		

		}
		}
}
	void FadeToBlack(){
	GameObject loadingScreen = GameObject.Find("LoadingScreen");
		LoadingScreen loadingScreenScript = loadingScreen.gameObject.GetComponent<LoadingScreen>();	
		loadingScreenScript.ActivateLoadingScreen();
	}
}
