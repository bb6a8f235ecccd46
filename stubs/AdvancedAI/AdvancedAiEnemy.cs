// Stand-in for Advanced AI's AdvancedAiEnemy: the enemy's health, which GotHit lowers; when it first runs out the enemy dies and sends its death messages to its own object.
using UnityEngine;

public class AdvancedAiEnemy : MonoBehaviour
{
	public float health = 100f;

	// Names of the methods called on this object when the enemy dies, as set on the prefab.
	public string[] deathMessages = new string[0];

	private bool dead;

	public void GotHit(float damage)
	{
		health -= damage;
		if (health <= 0f && !dead)
		{
			dead = true;
			foreach (string message in deathMessages)
			{
				gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
