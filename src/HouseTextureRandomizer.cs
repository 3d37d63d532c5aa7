using UnityEngine;

public class HouseTextureRandomizer : MonoBehaviour {

    public Texture tex1, tex2, tex3, tex4,tex5,tex6,tex7;
    Texture randTex;

	// Use this for initialization
	void Start ()
    {
        // The main texture is set on the renderer's material, which gives this house its own
        // texture.
        GetComponent<Renderer>().material.mainTexture = Randomize();
	}

    Texture Randomize()
    {
        
        // The upper bound is exclusive for integers, so this gives 1 to 7, one for each texture
        // field.
        int rand = Random.Range(1, 8);

        switch(rand)
        {
            case 1 :
                randTex = tex1;
                break;
            case 2:
                randTex = tex2;
                break;
            case 3 :
                randTex = tex3;
                break;
            case 4 :
                randTex = tex4;
                break;
            case 5 :
                randTex = tex5;
                break;
            case 6 :
                randTex = tex6;
                break;
            case 7 :
                randTex = tex7;
                break;
        }
        return randTex;
    }
}
