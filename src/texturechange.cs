/*
 * Swaps the material's main texture from t1 to t2 and then to t3, waiting 25 seconds before each
 * swap, in one coroutine that i steps through.
 */
using UnityEngine;
using System.Collections;

public class texturechange : MonoBehaviour {

    public Texture t1;
    public Texture t2;
    public Texture t3;
    /// <summary>
    /// The step counter: 1 waits for t2, 2 waits for t3, and 3 ends.
    /// </summary>
    public int i = 1;
    
    void Start()
    {
        renderer.material.mainTexture = t1;
        StartCoroutine("changeTexture");
    }

    IEnumerator changeTexture(){
            
        if(i == 1)
        {
            yield return new WaitForSeconds(25);
            renderer.material.mainTexture = t2;
            i += 1;
        }

        if (i == 2)
        {
            yield return new WaitForSeconds(25);
            renderer.material.mainTexture = t3;
            i += 1;
        }

        if (i < 3)
        {
            StartCoroutine("changeTexture");
        }
    }

	// Update is called once per frame
	void Update () {

        
        
	}
}
