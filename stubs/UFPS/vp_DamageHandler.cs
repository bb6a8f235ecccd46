// Stand-in for UFPS's vp_DamageHandler and vp_PlayerDamageHandler, with the game's additions (SavePosition, EnemyId, PlayerIsDead): player health, death and respawn.
using UnityEngine;

public class vp_DamageHandler : MonoBehaviour
{
	protected Vector3 m_RespawnPosition;
	protected Quaternion m_RespawnRotation;

	protected virtual void Start()
	{
		// Until a checkpoint saves one, the player respawns where it started.
		SavePosition();
	}

	// Keeps the current position as the respawn point (called by Checkpoint).
	public void SavePosition()
	{
		m_RespawnPosition = transform.position;
		m_RespawnRotation = transform.rotation;
	}
}

public class vp_PlayerDamageHandler : vp_DamageHandler
{
	public static bool PlayerIsDead;

	public float m_CurrentHealth = 1f;	// full health is 1
	public string lastEnemy;			// the last enemy that hit, given by EnemyId

	private float m_RespawnDelay = 3f;

	protected override void Start()
	{
		base.Start();
		// A game saved at a checkpoint starts with the health kept there.
		if (PlayerPrefs.HasKey("vp_DamageHandler_currentHP"))
			m_CurrentHealth = PlayerPrefs.GetFloat("vp_DamageHandler_currentHP");
	}

	public void EnemyId(string id)
	{
		lastEnemy = id;
	}

	// Received through SendMessage("Damage", amount).
	public void Damage(float damage)
	{
		if (PlayerIsDead)
			return;
		m_CurrentHealth -= damage;
		if (m_CurrentHealth <= 0f)
			Die();
	}

	private void Die()
	{
		m_CurrentHealth = 0f;
		PlayerIsDead = true;
		StartGame.deathCounter++;
		Invoke("Respawn", m_RespawnDelay);
	}

	private void Respawn()
	{
		transform.position = m_RespawnPosition;
		transform.rotation = m_RespawnRotation;
		m_CurrentHealth = 1f;
		PlayerIsDead = false;
		SendMessage("Play_Respawn", null, SendMessageOptions.DontRequireReceiver);
	}
}
