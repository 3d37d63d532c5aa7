using UnityEngine;

public class BlockLerp : MonoBehaviour {

	//in Start
	private GameObject player;
	private Vector3 endPos;
	private bool inPosition;
	
	private float scanRadius = 30f;
	
	void Start () 
	{		

		endPos = new Vector3(transform.position.x , -1, transform.position.z); 
		player = GameObject.Find("Player");
	}
	
	void Update () 
	{
		if(GameObject.Find("Player") != null) //Ensures that the game is in a level AND the player is defined
		{
			LerpBlock();
			
			// Once the block is less than scanRadius ahead of the player in z, inPosition latches
			// true and is never reset.
			if (transform.position.z < player.transform.position.z + scanRadius)
				inPosition = true;
		}
	}
	
	private void LerpBlock()
	{
		if (inPosition == true)
		{
			// The lerp rate is re-rolled each frame: an int from 5 to 9 plus a value from 0 to 1.
			transform.position = Vector3.Lerp(transform.position, endPos, Time.deltaTime * (UnityEngine.Random.Range (5, 10) + UnityEngine.Random.value));
		}
	}
}
