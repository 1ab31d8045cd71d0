using UnityEngine;

public class scroll : MonoBehaviour 
{
	//This script will animate a texture, so that it slides across the
	//material

	//if there are multiple materials on the game object the referring one
	//on the inspector can be changed here
	public int materialIndex = 0;
	//Specify the speed of the texture. negative numbers can be used to alter the
	//direction
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		//We update the offset values for the texture.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		// The offset keeps growing while the renderer is disabled. At rate (1,0) it rises by 1 per
		// second, one full texture width.
		if(renderer.enabled) 
		{
			//We move the material
			renderer.materials[ materialIndex ].SetTextureOffset( 
			textureName, uvOffset  );
		}
	}
}
