// Stand-in for Unity Standard Assets' image effects: ImageEffectBase (a shader and the material made from it) and ImageEffects.RenderDistortion, used by SepiaToneEffect, TwirlEffect and VortexEffect.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	// The shader the effect renders with.
	public Shader shader;

	private Material m_Material;

	// Made from shader the first time it is asked for.
	protected Material material
	{
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material(shader);
			}
			return m_Material;
		}
	}
}

public class ImageEffects
{
	// Nothing is rendered here: blits source into destination through the effect's material, as
	// the other image effects do.
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		Graphics.Blit(source, destination, material);
	}
}
