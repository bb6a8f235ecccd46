/*
 * Casts a ray forward from this object and, on a hit within maxDistance, sends the damage value to
 * the hit object through SendMessage and plays a random damage clip; a separate method plays a
 * random stepping clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForwardDamage : MonoBehaviour {
	
	public LayerMask mask;
	public float maxDistance = 2.2f;
	public string methodName = "Damage";
	public List<AudioClip> steppingSounds;
	public List<AudioClip> damageSounds;
	
	private void SendDamage(float damage)
	{
		RaycastHit hit;
		
		if(Physics.Raycast(transform.position, transform.forward, out hit, maxDistance, mask))
		{
			
			vp_PlayerDamageHandler damageHandler = StaticVariableManager.player.GetComponent<vp_PlayerDamageHandler>();
			damageHandler.EnemyId("AIEvilTwin(Clone)");
			hit.transform.SendMessage(methodName, damage, SendMessageOptions.DontRequireReceiver);
			
			// With an empty list the clip already on the AudioSource is played again.
			if(damageSounds.Count != 0){
			audio.clip = damageSounds[Random.Range(0, damageSounds.Count)];
			}
			audio.Play();
			audio.volume = 0.8f;
		}
					
	}
	
			private void SendSoundRun()
			{
				if(steppingSounds.Count != 0){
				audio.clip = steppingSounds[Random.Range(0, steppingSounds.Count)];
				} 
				audio.Play();
				audio.volume = 0.2f;
				
			}
		
		
}
