/*
 * Switches the Particle Playground emitter on this object on while the player is within
 * availableDistance and off beyond it. Start forces emission on, and Distance is public, so its
 * current value shows in the inspector.
 */
using ParticlePlayground;
using UnityEngine;

public class ManageTheParticles : MonoBehaviour
{
    public float availableDistance;

    public float Distance;

    private GameObject Player;

    private PlaygroundParticlesC particle;

    private void Start()
    {
        this.particle = base.gameObject.GetComponent<PlaygroundParticlesC>();
        this.particle.emit = true;
    }

    private void Update()
    {
        if (StaticVariableManager.player != null)
        {
            this.Distance = Vector3.Distance(StaticVariableManager.player.transform.position, base.transform.position);
            if (this.Distance < this.availableDistance)
            {
                this.particle.emit = true;
            }
            if (this.Distance > this.availableDistance)
            {
                this.particle.emit = false;
            }
        }
    }
}
