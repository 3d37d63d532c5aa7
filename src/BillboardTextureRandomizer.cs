/*
 * On start, picks one of five textures at random and sets it as the main texture of this object's
 * material.
 */
using UnityEngine;

public class BillboardTextureRandomizer : MonoBehaviour {

	public Texture tex1;
	public Texture tex2;
	public Texture tex3;
	public Texture tex4;
	public Texture tex5;
	
	private Texture randTex;
	
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTexture = Randomize();
	}

	Texture Randomize()
	{
		// Range with int arguments excludes its upper bound, so (1,6) yields 1 to 5, one per case.
		int randNum = UnityEngine.Random.Range (1,6);
		switch (randNum)
		{
		case 1:
			
			randTex = tex1;
			break;
		case 2:	
			randTex = tex2;
			break;
		case 3:	
			randTex = tex3;
			break;
		case 4:	
			randTex = tex4;
			break;
		case 5:	
			randTex = tex5;
			break;
		}
		return randTex;
	}
}
