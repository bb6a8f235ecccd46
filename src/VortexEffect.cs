/*
 * Warps each rendered frame through ImageEffects.RenderDistortion using the inherited material and
 * these angle, center and radius fields.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Vortex")]
public class VortexEffect : ImageEffectBase
{
    /// <summary>
    /// The default radius here is 0.4, wider than the twirl effect's 0.3.
    /// </summary>
    public Vector2 radius = new Vector2(0.4f, 0.4f);
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
    }
}
