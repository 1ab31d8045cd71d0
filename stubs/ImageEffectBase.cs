// Stand-in for Unity's standard image-effect base class (not Unity's own): the material is made
// from the shader field on first use.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;

	protected Material material
	{
		get
		{
			if (effectMaterial == null) effectMaterial = new Material(shader);
			return effectMaterial;
		}
	}
}
