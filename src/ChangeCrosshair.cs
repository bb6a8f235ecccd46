using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ChangeCrosshair : vp_Interactable
{ 
	
	public Texture GrabStateCrosshair;
	private Texture2D noCrosshair;

	public override bool TryInteract(vp_FPPlayerEventHandler player)
	{

		// An already stored player is kept even if a different one is passed.
		if (m_Player == null)
			m_Player = player;

		if (player == null)
			return false;

		if (m_Controller == null)
			m_Controller = m_Player.GetComponent<vp_FPController>();
		if (m_Controller == null)
			return false;

		if (m_Camera == null)
			m_Camera = m_Player.GetComponentInChildren<vp_FPCamera>();
		if (m_Camera == null)
			return false;

        if (m_WeaponHandler == null)
			m_WeaponHandler = m_Player.GetComponentInChildren<vp_FPWeaponHandler>();

		// Registers only after the controller and camera were found. The weapon handler may still
		// be null.
		m_Player.Register(this);   // when you're sure all the components above are not null, register yourself

        // While itsaTrap is not 0, a 0x0 texture replaces the crosshair; one is made and reused.
        if (GrabStateCrosshair != null && ConstructTrap.itsaTrap==0)
        {
           m_Player.Crosshair.Set.Invoke(GrabStateCrosshair);
        }
        else
        {
           if (noCrosshair == null)
               noCrosshair = new Texture2D(0, 0);
           m_Player.Crosshair.Set.Invoke(noCrosshair);
        }
        return true;
    }
}
