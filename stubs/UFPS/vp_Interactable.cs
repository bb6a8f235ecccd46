// Stand-in for UFPS's vp_Interactable: the base of objects the player interacts with (ChangeCrosshair).
using UnityEngine;

public class vp_Interactable : MonoBehaviour
{
	protected vp_FPPlayerEventHandler m_Player;
	protected vp_FPController m_Controller;
	protected vp_FPCamera m_Camera;
	protected vp_FPWeaponHandler m_WeaponHandler;

	// Called when the player interacts with the object; answers whether it did anything.
	public virtual bool TryInteract(vp_FPPlayerEventHandler player)
	{
		return false;
	}
}
