/*
 * On checkpoint 0, disables the FPS camera and, 2 s later, plays breathing, turns off two screen
 * effects and enables the cutscene camera's Animator; 8.35 s after that it swaps the cameras back
 * and destroys itself. While startScene is true, Update resets input axes every frame.
 */
using UnityEngine;

public class StartAnimation : MonoBehaviour {
	public GameObject camera;
	Texture2D clear;
	float fadeOpacity = 1f;
	public AudioClip  breathing;
	public static bool startScene = false;

	// Use this for initialization
	void Start () {
		// Any other checkpoint skips the cutscene and leaves startScene false.
		if(StartGame.Checkpoint == 0)
		{
		Invoke("StartCutscene", 2f);
		startScene = true;
		GameObject gameCamera = GameObject.Find ("FPSCamera");
		gameCamera.GetComponent<Camera>().enabled = false;
		
		}	
		
	}
	
	public void StartCutscene()
	{
			AudioSource.PlayClipAtPoint(breathing, camera.transform.position, 1f);

			PP_Amnesia blurscreen = camera.GetComponent<PP_Amnesia>();
			blurscreen.enabled = false;
			PP_Wiggle blurscreen2 = camera.GetComponent<PP_Wiggle>();
			blurscreen2.enabled = false;
			
		Animator animState = camera.gameObject.GetComponent<Animator>();
			animState.enabled = true;

		Invoke("NextStep", 8.35f);
	}
	
	
	
	void NextStep()
	{
		startScene = false;
		
		GameObject gameCamera = GameObject.Find ("FPSCamera");
		gameCamera.GetComponent<Camera>().enabled = true;
		
		camera.GetComponent<Camera>().enabled = false;
		
		Destroy(gameObject);
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		if(startScene)
		{
		Input.ResetInputAxes();
		}
	}
}
