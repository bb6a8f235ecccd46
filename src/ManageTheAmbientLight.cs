/*
 * Sets this light's intensity each frame to 10 divided by its distance from the player, so 5 units
 * away gives 2 and 20 units gives 0.5.
 */
using UnityEngine;

public class ManageTheAmbientLight : MonoBehaviour
{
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
            this.Lightcomponent.intensity = 10f / this.Distance;
        }
    }
}
