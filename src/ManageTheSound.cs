/*
 * Enables this object's AudioSource only while the player is nearer than availableDistance and
 * disables it when farther. Nothing changes until StaticVariableManager.player is set.
 */
using UnityEngine;

public class ManageTheSound : MonoBehaviour
{
    public float availableDistance;

    private float Distance;

    private GameObject Player;

    private AudioSource Soundcomponent;

    private void Start()
    {
        this.Soundcomponent = base.gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (StaticVariableManager.player != null)
        {
            this.Distance = Vector3.Distance(StaticVariableManager.player.transform.position, base.transform.position);
            // A distance exactly equal to the limit leaves the component as it was.
            if (this.Distance < this.availableDistance)
            {
                this.Soundcomponent.enabled = true;
            }
            if (this.Distance > this.availableDistance)
            {
                this.Soundcomponent.enabled = false;
            }
        }
    }
}
