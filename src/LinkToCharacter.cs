using UnityEngine;

public class LinkToCharacter : MonoBehaviour {
	
	private int weaponNumber;
    public vp_FPPlayerEventHandler m_Player = null;                                 // player event handler (component is retrieved in Awake, message is reacted to in vp_FPPlayerEventHandler)

	 void Awake()
    {
		 m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
		
	}
	 public virtual void OnEnable()
    {

        if (m_Player != null)
            m_Player.Register(this);
    }

    public virtual void OnDisable()
    {
        if (m_Player != null)
            m_Player.Unregister(this);
    }
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StopMoving(){
		
		m_Player.InputMoveVector.Set(Vector2.zero);
     
	}
	
	public void HideWeapon()
	{
		 // Remembers the held weapon so ShowWeapon can return to it; 0 means no weapon.
		 weaponNumber = m_Player.CurrentWeaponID.Get();
		m_Player.SetWeapon.TryStart(0);
	}
	
	public void ShowWeapon()
	{
		// Restores whatever HideWeapon last stored; before any hide this is 0.
		m_Player.SetWeapon.TryStart(weaponNumber);
	}
}
