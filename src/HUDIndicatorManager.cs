/*
 * Controls what the in-game HUD shows and hides: the revolver readouts, the journal and its twenty
 * entries, the help panel and the timed mana-upgrade notices. Awake loads each entry's visibility
 * flag from player preferences into static fields and finds the player event handler on the same
 * object; OnEnable and OnDisable register and unregister with that handler. Start sets the initial
 * layout, and Update closes help on Escape and fades part of the HUD while W is held. The public
 * methods switch groups of elements, and both notices share one three-second coroutine that each
 * new notice restarts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDIndicatorManager : MonoBehaviour
    {
	/// <summary>
	/// The player event handler on this same GameObject, looked up in Awake. It is null if the
	/// object has none, and registration is then skipped.
	/// </summary>
	private vp_FPPlayerEventHandler m_Player;

    public GameObject revolverName;
    public GameObject revolverClips;
    public GameObject bulletIcon;
    public GameObject revolverBullets;
    public GameObject journal;
    public GameObject help;
    public GameObject manaUpgrade;
    public GameObject manaUpgrade_SoulShard;

    public GameObject theGUI;

    public GameObject manaCounter;
    public GameObject staminaCounter;
    public GameObject hexagram;

    private bool show_revolverClips = false;
    
    public bool showGUI;
    
    /// <summary>
    /// Each showEntryN static holds 1 to show or 0 to hide journal entry N, which is the
    /// showJEntryN object paired below it. The flags are loaded in Awake and shared by every
    /// instance of the class.
    /// </summary>
    public static int showEntry1;
    public GameObject showJEntry1;
    public static int showEntry2;
    public GameObject showJEntry2;
    public static int showEntry3;
    public GameObject showJEntry3;
    public static int showEntry4;
    public GameObject showJEntry4;
    public static int showEntry5;
    public GameObject showJEntry5;
    public static int showEntry6;
    public GameObject showJEntry6;
    public static int showEntry7;
    public GameObject showJEntry7;
    public static int showEntry8;
    public GameObject showJEntry8;
    public static int showEntry9;
    public GameObject showJEntry9;
    public static int showEntry10;
    public GameObject showJEntry10;
    public static int showEntry11;
    public GameObject showJEntry11;
    public static int showEntry12;
    public GameObject showJEntry12;
    public static int showEntry13;
    public GameObject showJEntry13;
    public static int showEntry14;
    public GameObject showJEntry14;
    public static int showEntry15;
    public GameObject showJEntry15;
    public static int showEntry16;
    public GameObject showJEntry16;
    public static int showEntry17;
    public GameObject showJEntry17;
    public static int showEntry18;
    public GameObject showJEntry18;
    public static int showEntry19;
    public GameObject showJEntry19;
    public static int showEntry20;
    public GameObject showJEntry20;

    public static bool executeOnce1;
    
    void Awake ()
        {
		// For an active object Awake runs before OnEnable, so the handler is already found by the
		// time OnEnable registers with it.
		m_Player = GetComponent(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh save every entry starts
		// hidden. A stored 1 makes the entry show the next time the journal opens.
		showEntry1 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry1");
        showEntry2 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry2");
		showEntry3 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry3");
		showEntry4 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry4");
		showEntry5 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry5");
		showEntry6 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry6");
		showEntry7 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry7");
		showEntry8 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry8");
		showEntry9 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry9");
		showEntry10 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry10");
        showEntry11 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry11");
        showEntry12 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry12");
        showEntry13 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry13");
        showEntry14 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry14");
        showEntry15 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry15");
        showEntry16 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry16");
        showEntry17 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry17");
        showEntry18 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry18");
        showEntry19 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry19");
        showEntry20 = PlayerPrefs.GetInt("HUDIndicatorManager_showEntry20");

        executeOnce1 = false;
		}
	
	protected virtual void OnEnable()
		{
		// Register and Unregister are paired with enable and disable, so the registration lasts
		// only while this component is enabled.
		if (m_Player != null)
			m_Player.Register(this);
		}
	
	protected virtual void OnDisable()
		{
		if (m_Player != null)
			m_Player.Unregister(this);
		}
		
	// Use this for initialization
	void Start ()
        {
        // Turns the GUI root on and hides every optional element. The revolver readouts, journal,
        // help and notices then stay hidden until one of the public methods below shows them.
        NGUITools.SetActive (theGUI.gameObject, true);
        NGUITools.SetActive (revolverName.gameObject, false);
        NGUITools.SetActive (revolverClips.gameObject, false);
        NGUITools.SetActive (revolverBullets.gameObject, false);
        NGUITools.SetActive (bulletIcon.gameObject, false);
        NGUITools.SetActive (journal.gameObject, false);
        NGUITools.SetActive (help.gameObject, false);
        NGUITools.SetActive (manaUpgrade.gameObject, false);

        // The soul shard notice is optional. It is checked for null before use here, in GiveMana
        // and in ExtraMana_SoulShard.
        if(manaUpgrade_SoulShard != null)
        NGUITools.SetActive (manaUpgrade_SoulShard.gameObject, false);
        }

	// Update is called once per frame
	void Update ()
        {
		//close in-game help
        if(Input.GetKeyUp(KeyCode.Escape) && !EndBossTriggerCh5.canPress)
            {
            // Escape closes help only while EndBossTriggerCh5.canPress is false. It hides the
            // panel and clears both ScryingWeapon help flags together.
            NGUITools.SetActive (help.gameObject, false);
            ScryingWeapon.helpIsOn_lock = false;
            ScryingWeapon.helpIsOn = false;
            }

        if(Input.GetKeyDown(KeyCode.W))
            {
            // GetKeyDown fires only on the frame of the press. TweenAlpha.Begin fades each element
            // from its current alpha to 0 over 2 seconds, so a quick tap fades back in from
            // wherever the fade-out had reached.
            TweenAlpha.Begin(manaCounter.gameObject, 2f, 0);
            TweenAlpha.Begin(staminaCounter.gameObject, 2f, 0);
            TweenAlpha.Begin(hexagram.gameObject, 2f, 0);
            TweenAlpha.Begin(revolverName.gameObject, 2f, 0);
            TweenAlpha.Begin(revolverClips.gameObject, 2f, 0);
            TweenAlpha.Begin(revolverBullets.gameObject, 2f, 0);
            TweenAlpha.Begin(bulletIcon.gameObject, 2f, 0);
            }

        else if(Input.GetKeyUp(KeyCode.W))
            {
            // Releasing W fades the same seven elements back to full alpha over 2 seconds. The two
            // lists must stay identical, or an element faded on press would stay faded.
            TweenAlpha.Begin(manaCounter.gameObject, 2f, 1);
            TweenAlpha.Begin(staminaCounter.gameObject, 2f, 1);
            TweenAlpha.Begin(hexagram.gameObject, 2f, 1);
            TweenAlpha.Begin(revolverName.gameObject, 2f, 1);
            TweenAlpha.Begin(revolverClips.gameObject, 2f, 1);
            TweenAlpha.Begin(revolverBullets.gameObject, 2f, 1);
            TweenAlpha.Begin(bulletIcon.gameObject, 2f, 1);
            }
		}
    
    public void JournalHUD()
        {
        // The journal opens only while the options menu is closed. If options are open and
        // journalOn is true, neither branch runs and the journal keeps its current state.
        if(StartGame.optionsAreOpen==false && ScryingWeapon.journalOn==true)
            {
            NGUITools.SetActive (journal.gameObject, true);
            NGUITools.SetActive (help.gameObject, false);

            // Each entry follows its flag: 1 shows it, 0 hides it, and any other value leaves it
            // as it is. Entries 1 to 5 have no null check, so their objects must be assigned.
            if(showEntry1==1)
                {
                NGUITools.SetActive (showJEntry1.gameObject, true);
                }
            else if(showEntry1==0)
                {
                NGUITools.SetActive (showJEntry1.gameObject, false);
                }

            if(showEntry2==1)
                {
                NGUITools.SetActive (showJEntry2.gameObject, true);
                }
            else if(showEntry2==0)
                {
                NGUITools.SetActive (showJEntry2.gameObject, false);
                }

            if(showEntry3==1)
                {
                NGUITools.SetActive (showJEntry3.gameObject, true);
                }
            else if(showEntry3==0)
                {
                NGUITools.SetActive (showJEntry3.gameObject, false);
                }

            if(showEntry4==1)
                {
                NGUITools.SetActive (showJEntry4.gameObject, true);
                }
            else if(showEntry4==0)
                {
                NGUITools.SetActive (showJEntry4.gameObject, false);
                }

            if(showEntry5==1)
                {
                NGUITools.SetActive (showJEntry5.gameObject, true);
                }
            else if(showEntry5==0)
                {
                NGUITools.SetActive (showJEntry5.gameObject, false);
                }

            // From entry 6 on, an unassigned object is tolerated only when the flag is 0. A flag
            // of 1 still needs the object assigned.
            if(showEntry6==1)
                {
                NGUITools.SetActive (showJEntry6.gameObject, true);
                }
            else if(showEntry6==0 && showJEntry6 != null)
                {
                NGUITools.SetActive (showJEntry6.gameObject, false);
                }

            if(showEntry7==1)
                {
                NGUITools.SetActive (showJEntry7.gameObject, true);
                }
            else if(showEntry7==0 && showJEntry7 != null)
                {
                NGUITools.SetActive (showJEntry7.gameObject, false);
                }

            if(showEntry8==1)
                {
                NGUITools.SetActive (showJEntry8.gameObject, true);
                }
            else if(showEntry8==0 && showJEntry8 != null)
                {
                NGUITools.SetActive (showJEntry8.gameObject, false);
                }

            if(showEntry9==1)
                {
                NGUITools.SetActive (showJEntry9.gameObject, true);
                }
            else if(showEntry9==0 && showJEntry9 != null)
                {
                NGUITools.SetActive (showJEntry9.gameObject, false);
                }

            if(showEntry10==1)
                {
                NGUITools.SetActive (showJEntry10.gameObject, true);
                }
            else if(showEntry10==0 && showJEntry10 != null)
                {
                NGUITools.SetActive (showJEntry10.gameObject, false);
                }

            if(showEntry11==1)
                {
                NGUITools.SetActive (showJEntry11.gameObject, true);
                }
            else if(showEntry11==0 && showJEntry11 != null)
                {
                NGUITools.SetActive (showJEntry11.gameObject, false);
                }

            if(showEntry12==1)
                {
                NGUITools.SetActive (showJEntry12.gameObject, true);
                }
            else if(showEntry12==0 && showJEntry12 != null)
                {
                NGUITools.SetActive (showJEntry12.gameObject, false);
                }

            if(showEntry13==1)
                {
                NGUITools.SetActive (showJEntry13.gameObject, true);
                }
            else if(showEntry13==0 && showJEntry13 != null)
                {
                NGUITools.SetActive (showJEntry13.gameObject, false);
                }

            if(showEntry14==1)
                {
                NGUITools.SetActive (showJEntry14.gameObject, true);
                }
            else if(showEntry14==0 && showJEntry14 != null)
                {
                NGUITools.SetActive (showJEntry14.gameObject, false);
                }

            if(showEntry15==1)
                {
                NGUITools.SetActive (showJEntry15.gameObject, true);
                }
            else if(showEntry15==0 && showJEntry15 != null)
                {
                NGUITools.SetActive (showJEntry15.gameObject, false);
                }

            if(showEntry16==1)
                {
                NGUITools.SetActive (showJEntry16.gameObject, true);
                }
            else if(showEntry16==0 && showJEntry16 != null)
                {
                NGUITools.SetActive (showJEntry16.gameObject, false);
                }

            if(showEntry17==1)
                {
                NGUITools.SetActive (showJEntry17.gameObject, true);
                }
            else if(showEntry17==0 && showJEntry17 != null)
                {
                NGUITools.SetActive (showJEntry17.gameObject, false);
                }

            if(showEntry18==1)
                {
                NGUITools.SetActive (showJEntry18.gameObject, true);
                }
            else if(showEntry18==0 && showJEntry18 != null)
                {
                NGUITools.SetActive (showJEntry18.gameObject, false);
                }

            if(showEntry19==1)
                {
                NGUITools.SetActive (showJEntry19.gameObject, true);
                }
            else if(showEntry19==0 && showJEntry19 != null)
                {
                NGUITools.SetActive (showJEntry19.gameObject, false);
                }

            if(showEntry20==1)
                {
                NGUITools.SetActive (showJEntry20.gameObject, true);
                }
            else if(showEntry20==0 && showJEntry20 != null)
                {
                NGUITools.SetActive (showJEntry20.gameObject, false);
                }
            }

        else if(ScryingWeapon.journalOn==false)
            {
            // Closing hides only the journal panel. The entry objects keep their last state and
            // are set again from the flags at the next opening.
            NGUITools.SetActive (journal.gameObject, false);
            }            
        }
        
    public void RevolverHUD(int isActive)
        {
        // A value of 1 shows all four revolver readouts. Any other value hides them, because the
        // second test is the exact complement of the first.
        if(isActive==1)
            {
            NGUITools.SetActive (revolverName.gameObject, true);
            NGUITools.SetActive (revolverClips.gameObject, true);
            NGUITools.SetActive (revolverBullets.gameObject, true);
            NGUITools.SetActive (bulletIcon.gameObject, true);
            }

        if(isActive!=1)
            {
            NGUITools.SetActive (revolverName.gameObject, false);
            NGUITools.SetActive (revolverClips.gameObject, false);
            NGUITools.SetActive (revolverBullets.gameObject, false);
            NGUITools.SetActive (bulletIcon.gameObject, false);
            }
        }

    public void ExtraMana()
        {
        NGUITools.SetActive (manaUpgrade.gameObject, true);
        // StopCoroutine with a string stops only coroutines started through the string overload,
        // which is the one StartCoroutine uses here. That is why this pair restarts the timer.
        StopCoroutine("GiveMana");
        StartCoroutine("GiveMana");
        }

    IEnumerator GiveMana()
        {
        // A second upgrade within three seconds stops the first coroutine, so the new notice gets
        // its full three seconds.
        yield return new WaitForSeconds(3);
        // One expiry hides both notices, so whichever notice was raised, both are gone three
        // seconds after the latest restart.
        NGUITools.SetActive (manaUpgrade.gameObject, false);

        if(manaUpgrade_SoulShard != null)
        NGUITools.SetActive (manaUpgrade_SoulShard.gameObject, false);
        }

    public void ExtraMana_SoulShard()
        {
        if(manaUpgrade_SoulShard != null)
        NGUITools.SetActive (manaUpgrade_SoulShard.gameObject, true);
        // This restarts the same GiveMana timer that ExtraMana uses. The soul shard notice is
        // therefore hidden by GiveMana after three seconds, and a plain notice already showing
        // gets its timer restarted too.
        StopCoroutine("GiveMana");
        StartCoroutine("GiveMana");
        }

    IEnumerator GiveMana_SoulShard()
        {
        yield return new WaitForSeconds(3);
        NGUITools.SetActive (manaUpgrade_SoulShard.gameObject, false);
        }
    }
