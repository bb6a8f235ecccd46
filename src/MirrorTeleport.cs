/*
 * Puts the player held by StaticVariableManager at target's position and rotation when other code
 * calls MoveTo.
 */
using UnityEngine;

public class MirrorTeleport : MonoBehaviour
{
    public GameObject target;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void MoveTo()
    {
        StaticVariableManager.player.transform.position = this.target.transform.position;
        StaticVariableManager.player.transform.rotation = this.target.transform.rotation;
    }
}
