/*
 * Drives the avatar's Animator from the movement axes and the Crouch and Jump buttons each frame,
 * and shows or hides a right-hand object according to the weapon flags in CheckForAGun.
 */
using UnityEngine;

public class AvatarAnimator : MonoBehaviour {
	
	public Animator _anim;
	public bool CrouchAnim;
	public bool JumpAnim;
	public vp_FPController VP_FPControl;
	public GameObject rightHand;
	public bool isGrounded =true;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{	
		// The parameters are written before CrouchAnim and JumpAnim are refreshed below, so the
		// Animator gets the button state from the previous frame.
		_anim.SetFloat("Forward", Input.GetAxis("Vertical"));
		_anim.SetFloat("Strafe", Input.GetAxis("Horizontal"));
		_anim.SetBool("Crouching", CrouchAnim);
		_anim.SetBool("JumpPara", JumpAnim);
		
		
		if (Input.GetButton("Crouch")) {
			CrouchAnim= true;
		}
		else
		{ CrouchAnim=false;
		}
		
		if (Input.GetButton("Jump")) {
			JumpAnim= true;}
		else
		{JumpAnim=false;}
		
		// If any of weapon1 to weapon7 equals 1, the hand is hidden; otherwise weapon0 equal to 1
		// shows it; if no flag is 1, the hand keeps its current state.
		if(CheckForAGun.weapon1 == 1 || CheckForAGun.weapon2 ==1 || CheckForAGun.weapon3 ==1 ||  CheckForAGun.weapon4 ==1 ||  CheckForAGun.weapon5 ==1 ||  CheckForAGun.weapon6 ==1 ||  CheckForAGun.weapon7 ==1)
			{
			rightHand.SetActive(false);
			}
		 else if(CheckForAGun.weapon0 == 1)
			{
			rightHand.SetActive(true);
			}
		
		
	}
	
	void DetectIfIsGrounded()
	{
		RaycastHit hit=new RaycastHit();
		LayerMask mask = ~(1 << LayerMask.NameToLayer("Player"));
		isGrounded= Physics.SphereCast(transform.position, 0.3f, -transform.up, out hit, 3.5f, mask);
							
	}
	
			
}
