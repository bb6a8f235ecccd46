/*
 * Turns this object's Light component on while the player is nearer than availableDistance and off
 * when farther, checked each frame once a player exists.
 */
using UnityEngine;

public class ManageTheLight : MonoBehaviour
{
    public float availableDistance;

    private float Distance;

    private Light Lightcomponent;

    private void Start()
    {
        this.Lightcomponent = base.gameObject.GetComponent<Light>();
    }

    private void Update()
    {
        if (StaticVariableManager.player != null)
        {
            this.Distance = Vector3.Distance(StaticVariableManager.player.transform.position, base.transform.position);
            // At exactly availableDistance neither branch runs, so the light keeps its last state.
            if (this.Distance < this.availableDistance)
            {
                this.Lightcomponent.enabled = true;
            }
            if (this.Distance > this.availableDistance)
            {
                this.Lightcomponent.enabled = false;
            }
        }
    }
}
