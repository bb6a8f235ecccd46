/*
 * Holding the left mouse button heals the player at a HealthAltar once per second for mana.
 * Releasing it raycasts for a mirror that, for a mana cost, freezes the player, holsters the
 * weapon and 7 s later teleports them or saves and loads the next level. Update also toggles the
 * journal (J) and help (H), using lock flags so each open or close applies its weapon and input
 * changes once, and it restores the stashed weapon ID afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//FOR AUDIO
[RequireComponent(typeof(AudioSource))]


public class ScryingWeapon : MonoBehaviour {

public float Health = 0.1f;
public Vector2 SoundHealingtPitch = new Vector2(0.7f, 2f);
public AudioClip scryHealing;
public AudioClip scryIn;

public List< AudioClip > healSounds; // set it from the inspector and pick a bunch of clips (.wav for dynamic)


//FOR AUDIO						END


public static int canScry;
/// <summary>
/// Set to 0 while the mouse is held and back to 1 on release; ScryParticle plays its effect only
/// while this is 1.
/// </summary>
public static int canPlay;

private string mirrorName;
/// <summary>
/// Weapon ID to restore after the journal closes or a scry ends; weaponNumber_help holds the one
/// stashed when help opens.
/// </summary>
int weaponNumber;
int weaponNumber_help;

public bool disableControls;

public static bool journalOn ;
public static bool journalIsOn ;
public static bool optionsAreOn ;
/// <summary>
/// True once the journal-open side effects have run, so Update applies them on the first frame
/// journalOn turns true and the close effects on the first frame it turns false, not every frame.
/// </summary>
private bool journalOn_lock ;

public static bool scryInProgress;

public			Camera	CameraMain;

		
public			float	distance;

private float				startHealing;

		
		public 	GameObject				particle;
		public 	GameObject				tunnelEffect;
private GameObject				ParticlePrefab;
private GameObject				ParticlePrefabTunnel;

/// <summary>
/// Offset in the altar's local space; ActualHeal rotates it by the altar's rotation to place the
/// heal particle at a fixed spot relative to the altar.
/// </summary>
private	Vector3 localOffset;
private	Vector3 worldOffset;

private	vp_FPPlayerEventHandler m_Player = null;

void Awake()
	{
		m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
	}

protected virtual void OnEnable()
	{
		if(m_Player != null)
			m_Player.Register(this);
	}

	protected virtual void OnDisable()
	{
		if(m_Player != null)
			m_Player.Unregister(this);
	}


	/// <summary>
	/// Static fields keep their values across scene loads, so each is reset here; the help menu
	/// comes from the HUDIndicatorManager on the object named Start, which must exist.
	/// </summary>
	void Start () {
		saveCheckpoint= GameObject.Find ("Start");
		HUDIndicatorManager helpread = saveCheckpoint.GetComponent<HUDIndicatorManager>();
		 helpMenu = helpread.help;
		journalIsOn = false;
		optionsAreOn = false;
		canPlay = 1;
		startHealing = 0f;
		disableControls = false;
		journalOn = false;
		journalOn_lock = false;
		scryInProgress = false;
		helpIsOn = false;
		helpFlag = false;
		cameFromMirror = false;
	Invoke("HelpMessage", 0.5f);
	}
	
	
	void Update () {
		// Pressing starts the healing coroutine; releasing stops it and always attempts a scry at
		// whatever the cursor points to.
		if (Input.GetMouseButtonDown(0)&& canScry == 1)
			{
			startHealing = 1f;
				canPlay = 0;
			StartCoroutine("Activate");

			}
			
			if (Input.GetMouseButtonUp(0) && canScry == 1)
			{
				startHealing = 0f;
				canPlay = 1;
			StopCoroutine("Activate");
				ActualScry();
			}
			
			if (disableControls)
			{
				Input.ResetInputAxes();
			}
			
		

		// This clears both help flags without running the help-close branch, so helpFlag stays
		// true if help was open.
		if (Input.GetKeyUp (KeyCode.J) && !scryInProgress && !StartGame.optionsAreOpen && !vp_PlayerDamageHandler.PlayerIsDead && !EndBossTriggerCh5.canPress)
		{
			
			journalIsOn = !journalIsOn;
			journalOn = !journalOn;
			helpIsOn_lock = false;
			helpIsOn = false;
			Screen.lockCursor = !Screen.lockCursor;
		HUDIndicatorManager indicatorManager = saveCheckpoint.GetComponent<HUDIndicatorManager>();
		indicatorManager.JournalHUD ();
			
		
		}
		
		if (Input.GetKeyUp (KeyCode.H) && !scryInProgress && !StartGame.optionsAreOpen && !vp_PlayerDamageHandler.PlayerIsDead && !journalOn )
		{
		 helpIsOn = !helpIsOn ; 
		
		}
		
		
		
		
		
		
		// Runs once when help turns on: stashes the current weapon, switches to weapon 0 and shows
		// the help menu.
		if (helpIsOn && !helpIsOn_lock )
		{

			helpIsOn_lock = true;
			
			weaponNumber_help = m_Player.CurrentWeaponID.Get();
			m_Player.SetWeapon.TryStart(0);
			
			
			helpFlag = true ;
			
			NGUITools.SetActive(helpMenu.gameObject, true);
			
			
		}
		
		if (!helpIsOn && helpIsOn_lock)
		{
			m_Player.SetWeapon.TryStart(weaponNumber_help);
		helpIsOn_lock = false ;
		helpFlag = false ;
		 NGUITools.SetActive(helpMenu.gameObject, false);
		

		}
		
		
		
		// Example: opening help stashes weapon 3 in weaponNumber_help and holsters it; pressing J
		// then sees the current weapon as 0, so helpFlag routes 3 into weaponNumber and closing
		// the journal restores 3.
		if (journalOn && !journalOn_lock )
		{
			if (!helpFlag)
			{
			weaponNumber = m_Player.CurrentWeaponID.Get();
			}
			
			if (helpFlag )
			{
			weaponNumber = weaponNumber_help;
			helpFlag = false;
			}
			m_Player.SetWeapon.TryStart(0);
		
			if (StaticVariableManager.player != null)
			{
			vp_FPInput charcontrol = StaticVariableManager.player.GetComponent<vp_FPInput>();
			charcontrol.enabled = false;
			}
			journalOn_lock = true;
			m_Player.InputMoveVector.Set(Vector2.zero);
			
		}
		else if (!journalOn && journalOn_lock )
		{
			m_Player.SetWeapon.TryStart(weaponNumber);
		vp_FPInput charcontrol = StaticVariableManager.player.GetComponent<vp_FPInput>();
		charcontrol.enabled = true;
		journalOn_lock = false;
		journalIsOn = false;
		}
	}
	
	
	/// <summary>
	/// Waits a full second before each heal, so a hold under 1 s heals nothing and a 3.5 s hold
	/// heals three times; StopCoroutine on release ends it mid-wait.
	/// </summary>
	IEnumerator Activate(){
        while (startHealing == 1f) {
            yield return new WaitForSeconds(1f);
            ActualHeal(); }
    }
	
	void ActualHeal ()
	{
		RaycastHit hit;

		if(Physics.Raycast(CameraMain.ScreenPointToRay(Input.mousePosition), out hit, distance))
		{
			if(hit.transform.tag == "HealthAltar")
			{

				
				// Health runs from 0 to 1 here; at 1 or more only this message shows, since both
				// branches below require less than 1.
				if(m_Player.Health.Get() >= 1)
				{	
				vp_SimpleHUD messager = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
				 messager.PassOutsideMessage("Health is full!");				
				}	
				
				
				
				if(m_Player.Health.Get() < 1 && HUDManaManager.currentMana >= 10)
				{
					// Adds Health and caps at 1: 0.95 + 0.1 gives 1, not 1.05.
					m_Player.Health.Set(Mathf.Min(1f, m_Player.Health.Get() + Health));
					PlayClipAt(scryHealing, transform.position );

						
						localOffset = new Vector3(0f, -0.35f, 2.3f);
						worldOffset = hit.transform.rotation * localOffset;	
			ParticlePrefab = (GameObject)  Instantiate( particle,  hit.transform.position + worldOffset, hit.transform.rotation);
					HUDManaManager.currentMana -= 10;
				// The float range is 1 to 10 inclusive, so the 1 to 5 band plays a heal voice
				// about 4 times in 9; the early return only skips this sound, after health and
				// mana are already applied.
				var sound = Random.Range(1.0f, 10.0f); //Select a random number for a sound.
				if (GetComponent<AudioSource>().isPlaying) return; //We don’t want to interrupt current sound
               if (1.0f <= sound && sound <= 5.0f) {
                GetComponent<AudioSource>().clip = healSounds[Random.Range(0, healSounds.Count)];
                 GetComponent<AudioSource>().volume = 1f;
                  GetComponent<AudioSource>().Play();
               }

				}
			
				else if(m_Player.Health.Get() < 1 && HUDManaManager.currentMana < 10)
				{
				vp_SimpleHUD messager = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
				 messager.PassOutsideMessage("Not enough mana!");	
				}	
				
			}
						
		}
	}
	
	
	
	/// <summary>
	/// Handles three cases: a Mirror with at least 50 mana, a LastMirror with no mana cost, and a
	/// Mirror short of mana, which only shows a message; any other hit or a miss does nothing.
	/// </summary>
	void ActualScry ()
	{
		RaycastHit hit;
		 if(Physics.Raycast(CameraMain.ScreenPointToRay(Input.mousePosition), out hit, distance))
		 {
             if(hit.transform.tag == "Mirror" && HUDManaManager.currentMana >= 50)
		      {
             
	// Teleport later finds the destination with GameObject.Find by this name, and the name
	// NextLevel makes it save and load instead.
	mirrorName = hit.transform.name;
	
	if (mirrorName == "Mirror2")
	{
	AudioSource.PlayClipAtPoint(triggeredSound, transform.position, 1f);
	}
             scryInProgress = true;
             weaponNumber = m_Player.CurrentWeaponID.Get();
			 vp_FPInput charcontrol = StaticVariableManager.player.GetComponent<vp_FPInput>();
			 charcontrol.enabled = false;
			 m_Player.SetWeapon.TryStart(0);
			 
			 HUDManaManager.currentMana -= 50;
		 AudioSource.PlayClipAtPoint(scryIn, transform.position , 1f);
			 disableControls = true;
			  ParticlePrefabTunnel = (GameObject)  Instantiate( tunnelEffect,  CameraMain.transform.position, CameraMain.transform.rotation);
			  m_Player.InputMoveVector.Set(Vector2.zero);
			 // Input stays disabled and the weapon holstered until Teleport runs.
			 Invoke("Teleport" , 7f);
			
			 }
			 
			 else if(hit.transform.tag == "LastMirror")
		      {
             
	mirrorName = hit.transform.name;
	

             scryInProgress = true;
             weaponNumber = m_Player.CurrentWeaponID.Get();
			 vp_FPInput charcontrol = StaticVariableManager.player.GetComponent<vp_FPInput>();
			 charcontrol.enabled = false;
			 m_Player.SetWeapon.TryStart(0);
			 
			 
		 AudioSource.PlayClipAtPoint(scryIn, transform.position , 1f);
			 disableControls = true;
			  ParticlePrefabTunnel = (GameObject)  Instantiate( tunnelEffect,  CameraMain.transform.position, CameraMain.transform.rotation);
			  m_Player.InputMoveVector.Set(Vector2.zero);
			 Invoke("Teleport" , 7f);
			
			 }
			 
			 else if(hit.transform.tag == "Mirror" && HUDManaManager.currentMana < 50)
		      {
				vp_SimpleHUD messager = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
				 messager.PassOutsideMessage("Not enough mana!");	
			 }
		 
		 
		 }
		 
		 
	}
	
	
	/// <summary>
	/// Plays the clip on a new AudioSource at pos and destroys its object after the clip's length.
	/// </summary>
	AudioSource PlayClipAt(AudioClip clip, Vector3 pos){
	GameObject tempGO = new GameObject("TempAudio"); // create the temp object
	
	tempGO.transform.position = pos; // set its position
	
	AudioSource aSource = tempGO.AddComponent<AudioSource>(); // add an audio source
	
	aSource.clip = clip; // define the clip
	
	aSource.Play(); // start the sound
	
	Destroy(tempGO, clip.length); // destroy object after clip duration
	
	return aSource; // return the AudioSource reference
	}
	
	
	/// <summary>
	/// Only the first branch undoes the scry state; the NextLevel branch leaves input disabled and
	/// the tunnel effect in place while it saves through the GameSave on the Start object and shows
	/// the loading screen.
	/// </summary>
	void Teleport ()
	{
		
		
		
	if(mirrorName != "NextLevel")
	{
			 scryInProgress = false;
			 vp_FPInput charcontrol = StaticVariableManager.player.GetComponent<vp_FPInput>();
			 charcontrol.enabled = true;
			 m_Player.SetWeapon.TryStart(weaponNumber);
			 Destroy(ParticlePrefabTunnel);
			 
		disableControls = false;
		 GameObject portal = GameObject.Find(mirrorName);
		
		 MirrorTeleport script = portal.transform.GetComponent<MirrorTeleport>();
		 script.MoveTo();
	}	 
	else if(mirrorName == "NextLevel")
	{
		GameSave script2 = saveCheckpoint.GetComponent<GameSave>();
		 script2.Save();
		 
		 
		 GameObject loadingScreenObject= GameObject.Find ("LoadingScreen");
			  LoadingScreen loadingScreen = loadingScreenObject.gameObject.GetComponent<LoadingScreen>();
			  loadingScreen.ActivateLoadingScreen();
			   
	}
		
		
	}
	
	
	void HelpMessage ()
	{
  vp_SimpleHUD messager = StaticVariableManager.player.GetComponent<vp_SimpleHUD>();
				 messager.PassOutsideMessage("Press 'H' to access the Help section");
	}
	
	
/// <summary>
/// helpIsOn is toggled by H; helpIsOn_lock marks that the help-open changes were applied; helpFlag
/// marks that weaponNumber_help holds the weapon to restore.
/// </summary>
public GameObject helpMenu ;
public static bool helpIsOn  ;
public static bool helpIsOn_lock ;
private static bool helpFlag ;


		public GameObject saveCheckpoint ;

public static bool cameFromMirror;

public AudioClip triggeredSound;

}
