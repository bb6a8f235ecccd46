/*
 * Restores the player's weapons and revolver ammo from PlayerPrefs. Awake caches the saved flags
 * and counts, OnEnable registers with the player event handler, and Start sends the LoadMyGuns
 * message. The handler adds every weapon saved as owned plus the stored ammo, and Start then
 * grants any further weapons that the scene index or checkpoint requires. The weaponN checks keep
 * a weapon from being added both ways.
 */
using UnityEngine;

public class LoadMyGuns : MonoBehaviour {

	/// <summary>
	/// Found on this same object in Awake. OnEnable and Start need it, and Awake runs before both.
	/// </summary>
	private vp_FPPlayerEventHandler m_Player;
	
	private int weapon1;
	private int weapon2;
	private int weapon3;
	private int weapon4;
	private int weapon5;
	private int weapon6;
	private int weapon7;
	private int numberClips;
	private int numberBullets;
	
	public bool PopulateGuns = true;
	
	
	void Awake ()
	{
		m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
		
		// GetInt returns 0 for a missing key, so a wiped save reads as owning no weapon and
		// holding no ammo.
		weapon1 = PlayerPrefs.GetInt("weapon1");
		weapon2 = PlayerPrefs.GetInt("weapon2");
		weapon3 = PlayerPrefs.GetInt("weapon3");
		weapon4 = PlayerPrefs.GetInt("weapon4");
		weapon5 = PlayerPrefs.GetInt("weapon5");
		weapon6 = PlayerPrefs.GetInt("weapon6");
		weapon7 = PlayerPrefs.GetInt("weapon7");
		numberClips = PlayerPrefs.GetInt("HUDRevolverClips_numberClips");
		numberBullets = PlayerPrefs.GetInt("HUDRevolverClips_numberBullets");
	}

	 protected virtual void OnEnable()
    {

        if (m_Player != null)
            m_Player.Register(this);
    }

    protected virtual void OnDisable()
    {
        if (m_Player != null)
            m_Player.Unregister(this);
    }
	
	void Start () {
	
		m_Player.LoadMyGuns.Send();
		
		// Start first sends LoadMyGuns, which this component handles in OnMessage_LoadMyGuns to
		// restore the saved weapons. It then grants each weapon not marked owned once the current
		// scene index reaches its threshold. For example, at index 3 it adds "2Revolver",
		// "6TorchCarrier", "7Scrying" and "1Axe".
		if(weapon2 != 1 && Application.loadedLevel >= 2)
        {
            m_Player.AddItem.Try(new object[] { "2Revolver", 1 }); 
		}
		
		if(weapon6 != 1  && Application.loadedLevel >= 2)
        {
            m_Player.AddItem.Try(new object[] { "6TorchCarrier", 1 });
        }
		
		if(weapon7 != 1  && Application.loadedLevel >= 2)
        {
            m_Player.AddItem.Try(new object[] { "7Scrying", 1 });
		}
		
		if(weapon1 != 1 && Application.loadedLevel >= 3)
        {
            m_Player.AddItem.Try(new object[] { "1Axe", 1 });
		}
		
		if(weapon3 != 1 && Application.loadedLevel >= 4 )
        {
            m_Player.AddItem.Try(new object[] { "3EgyptianTrap", 1 });
        }
		
		// && binds tighter than ||, so this reads as not owned AND (checkpoint at least 9 OR scene
		// index at least 5).
		if(weapon4 != 1 && StartGame.Checkpoint >= 9 || weapon4 != 1 && Application.loadedLevel >= 5 )
        {
            m_Player.AddItem.Try(new object[] { "4Svalinn", 1 });
        }
		
		if(weapon5 != 1 && Application.loadedLevel >= 5 )
        {
            m_Player.AddItem.Try(new object[] { "5Ectoplasm", 1 });
        }
		
	
		
	}
	
	void OnMessage_LoadMyGuns ()
	{
		// With PopulateGuns false, saved weapons and ammo are not restored, but Start still grants
		// the scene-based weapons.
		if(PopulateGuns)
		{
		
		if(weapon1 == 1)
		{
			m_Player.AddItem.Try(new object[] { "1Axe", 1 });
		}
		
		if(weapon2 == 1)
        {
            m_Player.AddItem.Try(new object[] { "2Revolver", 1 });
		}
		
		if(weapon3 == 1)
        {
            m_Player.AddItem.Try(new object[] { "3EgyptianTrap", 1});
		}
		
		if (weapon4 == 1)
        {
            m_Player.AddItem.Try(new object[] { "4Svalinn", 1 });
		}
		
		if(weapon5 == 1)
        {
            m_Player.AddItem.Try(new object[] { "5Ectoplasm", 1 });
		}
		
		if(weapon6 == 1)
        {
            m_Player.AddItem.Try(new object[] { "6TorchCarrier", 1 });
		}
		
		if(weapon7 == 1)
		{
			m_Player.AddItem.Try(new object[] { "7Scrying", 1 });
		}
		
		Debug.Log("numberClips: " + numberClips);
		Debug.Log("numberBullets: " + numberBullets);
		// Bullets go onto the revolver as ammo, while clips are added as separate "AmmoClip"
		// items. With missing keys, both counts are 0.
		m_Player.AddAmmo.Try(new object[] { "2Revolver", numberBullets });
		m_Player.AddItem.Try(new object[] { "AmmoClip", numberClips});
		
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
