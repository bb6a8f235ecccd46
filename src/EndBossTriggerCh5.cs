/*
 * Runs the boss intro on the player's first entry into the trigger. It freezes the player, hides
 * their weapon, disables three other colliders, resets the shared kill counters and starts a
 * spoken dialog coroutine. The dialog ends by unfreezing the player, swapping bridge audio for
 * boss audio and setting the shared startSpawnAI flag. Releasing F during the dialog does the same
 * unfreeze at once and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;

public class EndBossTriggerCh5 : MonoBehaviour {
	
	/// <summary>
	/// Latches on the first player entry so the intro never restarts.
	/// </summary>
	public bool onlyOnce;
	private bool startConversation;
	
	/// <summary>
	/// Static, so every instance shares it. It is true only between the first player entry and the
	/// end or skip of the dialog.
	/// </summary>
	public static bool canPress = false;
	
	public GameObject collider1;
	public GameObject collider2;
	public GameObject collider3;

	public GameObject escapeDialogMessage;
	
	public AudioClip bossBattle01;
	public AudioClip bossBattle02;
	public AudioClip bossBattle03;
	public AudioClip bossBattle04;
	public AudioClip bossBattle05;
	public AudioClip bossBattle06;
	public AudioClip bossBattle07;
	public AudioClip bossBattle08;
	public AudioClip bossBattle09;
	public AudioClip bossBattle10;
	public AudioClip bossBattle11;
	public AudioClip bossBattle12;
	public AudioClip bossBattle13;
	public AudioClip bossBattle14;
	public AudioClip bossBattle15;
	
	
	public GameObject bossLocation;
	
	public GameObject bridgeSound;
	public GameObject bossSound;


	void Start () {
		
		if(escapeDialogMessage != null){
			escapeDialogMessage.SetActive(false);
		}
		
		// Boss audio stays off until the dialog ends or is skipped.
		bossSound.SetActive(false);
		
	}
	
	void Update () {
		
	// Releasing F while the dialog can be skipped skips it and does the same unfreeze as the
	// dialog's end.
	if(Input.GetKeyUp(KeyCode.F) && canPress == true){
		canPress = false;

		// FinaLActions polls this flag and schedules the first pillar spawn three seconds after it
		// turns true.
		StaticVariableManager.startSpawnAI = true;
		
		startConversation = false;
		
		//unfreeze player and show weapon
		vp_FPInput script = StaticVariableManager.player.GetComponent<vp_FPInput>();
		script.enabled = true;
		LinkToCharacter script2 = StaticVariableManager.player.GetComponent<LinkToCharacter>();
		script2.ShowWeapon();
		
		escapeDialogMessage.SetActive(false);
		
		bossSound.SetActive(true);
		bridgeSound.SetActive(false);
		
			 // Destroying the object also ends the Dialog coroutine running on it, so the dialog's
			 // own unfreeze block never runs a second time.
			 Destroy(this.gameObject);
		

	}	
		
	}
	
	void OnTriggerEnter (Collider col){
	
	// Only the player counts, and onlyOnce keeps later entries from restarting the dialog or
	// resetting the counters again.
	if (col.tag == "Player"){
		if(onlyOnce == false){
			// Set before the coroutine starts so F can skip from the very first line.
			canPress = true;
			onlyOnce = true;
			
			StartCoroutine(Dialog());
		
				// Turns off the box colliders on three other objects; nothing here turns them back
				// on.
				collider1.GetComponent<BoxCollider>().enabled = false;
				collider2.GetComponent<BoxCollider>().enabled = false;
				collider3.GetComponent<BoxCollider>().enabled = false;
			
		//Freeze player and hide weapon
		vp_FPInput script = StaticVariableManager.player.GetComponent<vp_FPInput>();
		script.enabled = false;
		LinkToCharacter script2 = StaticVariableManager.player.GetComponent<LinkToCharacter>();
		script2.StopMoving();
		script2.HideWeapon();
		
		escapeDialogMessage.SetActive(true);
		
		
		//reset spawn count, so to count the new spawns for the next round
		StaticVariableManager.firstAIisDead = 0;
		// FinaLActions checks these counters for exact values (2 and 2 for the second pillar; 4, 4
		// and 8 for the finale), so they must start from zero here.
		StaticVariableManager.secondAIisDead = 0;
		StaticVariableManager.thirdAIisDead = 0;

	  }
	 
	} 
}
	
	/// <summary>
	/// Shows fifteen lines through the HUD, each paired with a clip played at the boss position,
	/// with a fixed wait after each. The waits add up to 76.5 seconds before the unfreeze block
	/// runs. Four clips play at volume 1.0 and the rest at 0.8.
	/// </summary>
	IEnumerator Dialog(){
		vp_SimpleHUD script = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();	
		script.PassOutsideMessage("So you have come!");
		AudioSource.PlayClipAtPoint(bossBattle01, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(2.5f);
		script.PassOutsideMessage("You are not welcome here, Broken One!");
		AudioSource.PlayClipAtPoint(bossBattle02, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(4.5f);
		script.PassOutsideMessage("What are you talking about?");
		AudioSource.PlayClipAtPoint(bossBattle03, bossLocation.transform.position,	1.0f);
		yield return new WaitForSeconds(2.0f);
		script.PassOutsideMessage("I am Charon, the ferryman, carrier of souls over Styx.");
		AudioSource.PlayClipAtPoint(bossBattle04, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(7.5f);
		script.PassOutsideMessage("But you cannot be ferried, as you are soul as much as you are flesh!");
		AudioSource.PlayClipAtPoint(bossBattle05, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(8.5f);
		script.PassOutsideMessage("So I am not dead? Where am I?");
		AudioSource.PlayClipAtPoint(bossBattle06, bossLocation.transform.position,	1.0f);
		yield return new WaitForSeconds(3.0f);
		script.PassOutsideMessage("You and your dabbling in the occult...");
		AudioSource.PlayClipAtPoint(bossBattle07, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(3.5f);
		script.PassOutsideMessage("You opened a portal to the Purgatory and somehow died in the process.");
		AudioSource.PlayClipAtPoint(bossBattle08, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(7.5f);
		script.PassOutsideMessage("Thus, your soul and abnormally your body as well, ended in here.");
		AudioSource.PlayClipAtPoint(bossBattle09, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(7.5f);
		script.PassOutsideMessage("So this is... the Purgatory after all...");
		AudioSource.PlayClipAtPoint(bossBattle10, bossLocation.transform.position,	1.0f);
		yield return new WaitForSeconds(5.5f);
		script.PassOutsideMessage("You are in the docks of Oneiros, an existance plane of the Purgatory.");
		AudioSource.PlayClipAtPoint(bossBattle11, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(6.5f);
		script.PassOutsideMessage("This is the river Styx?!");
		AudioSource.PlayClipAtPoint(bossBattle12, bossLocation.transform.position,	1.0f);
		yield return new WaitForSeconds(2.0f);
		script.PassOutsideMessage("Yes. The last departing place for souls to reach the Underworld.");
		AudioSource.PlayClipAtPoint(bossBattle13, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(7.5f);
		script.PassOutsideMessage("Alas, there is no passing for you, Broken One!");
		AudioSource.PlayClipAtPoint(bossBattle14, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(5.5f);
		script.PassOutsideMessage("It's my duty to stop you on your path of destruction!");
		AudioSource.PlayClipAtPoint(bossBattle15, bossLocation.transform.position,	0.8f);
		yield return new WaitForSeconds(3.0f);
		// Reached only if F was not pressed, since a skip destroys this object first.
		startConversation = false;
		
		bossSound.SetActive(true);
		bridgeSound.SetActive(false);
		
		//unfreeze player and show weapon
		vp_FPInput script2 = StaticVariableManager.player.GetComponent<vp_FPInput>();
		script2.enabled = true;
		LinkToCharacter linkToCharacter = StaticVariableManager.player.GetComponent<LinkToCharacter>();
		linkToCharacter.ShowWeapon();
		
		
		escapeDialogMessage.SetActive(false);
		
		
		StaticVariableManager.startSpawnAI = true;
		
		// Cleared last so a late F press cannot repeat the unfreeze after the dialog has finished.
		canPress = false;
	}
}
