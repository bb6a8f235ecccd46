/*
 * Plays boss animations by setting Animator bools from Summon, BeginAttacks and BossGetHit, then
 * clears each bool in Update once the Animator is in the state of the same name. Summon and
 * BossGetHit each pick one of two variants at random and play the growl clip at the boss's
 * position.
 */
using UnityEngine;

public class BossController : MonoBehaviour {
	
	public Animator _anim;
	public AudioClip bossGrawls;
		
	// Use this for initialization
	void Start () {
		
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only layer 0 is checked; clearing the bool once its state is reached keeps it from
		// staying set after the transition.
		if (_anim.GetCurrentAnimatorStateInfo(0).IsName("StartAttack1")) 
		{
				_anim.SetBool("StartAttack1", false);
		}
		if (_anim.GetCurrentAnimatorStateInfo(0).IsName("StartAttack2")) 
		{
				_anim.SetBool("StartAttack2", false);
		}
		if (_anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) 
		{
				_anim.SetBool("Attack1", false);
		}
		if (_anim.GetCurrentAnimatorStateInfo(0).IsName("GetHit1")) 
		{
				_anim.SetBool("GetHit1", false);
		}
		if (_anim.GetCurrentAnimatorStateInfo(0).IsName("GetHit2")) 
		{
				_anim.SetBool("GetHit2", false);
		}
	
	}
	
	public void Summon()
	{
		
		float ChanceToSummonMagic = Random.Range(1.0f, 10.0f);
		
		// The float Random.Range gives a value from 1 to 10 inclusive, so 1 up to just under 6
		// picks StartAttack1 (5.99 does) and 6 through 10 picks StartAttack2; BossGetHit splits
		// the same way.
		if (1.0f <= ChanceToSummonMagic && ChanceToSummonMagic < 6.0f)
		{
				_anim.SetBool("StartAttack1", true);
				 
				AudioSource.PlayClipAtPoint(bossGrawls, gameObject.transform.position, 0.8f);
		}
		
		if (6.0f <= ChanceToSummonMagic && ChanceToSummonMagic <= 10.0f)
		{
				_anim.SetBool("StartAttack2", true);
				
				AudioSource.PlayClipAtPoint(bossGrawls, gameObject.transform.position, 0.8f);
		}
		
		
	}
	
	public void BeginAttacks()
	{
	
		_anim.SetBool("Attack1", true);
		
	}
	
	public void BossGetHit()
	{
			float ChanceToBossGotHit = Random.Range(1.0f, 10.0f);
		
		if (1.0f <= ChanceToBossGotHit && ChanceToBossGotHit < 6.0f)
		{
				_anim.SetBool("GetHit1", true);
				 
				AudioSource.PlayClipAtPoint(bossGrawls, gameObject.transform.position, 0.8f);
		}
		
		if (6.0f <= ChanceToBossGotHit && ChanceToBossGotHit <= 10.0f)
		{
				_anim.SetBool("GetHit2", true);
				
				AudioSource.PlayClipAtPoint(bossGrawls, gameObject.transform.position, 0.8f);
		}	
	
	}
}
