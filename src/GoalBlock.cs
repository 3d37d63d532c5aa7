/*
 * When the player's rigidbody touches this block, stops the player, plays the goal sound and sends
 * Victory to GameOver.
 */
using UnityEngine;

public class GoalBlock : MonoBehaviour 
{
	private GameObject gameOver;
	private GameObject audioController;

	// Use this for initialization
	void Start () 
	{
		gameOver = GameObject.Find("GameOver");
		audioController = GameObject.Find("AudioController");
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.rigidbody.tag == "Player")
		{
			// StopPlayer goes to the colliding object itself, not to a cached Player reference.
			col.gameObject.SendMessage("StopPlayer");
			audioController.SendMessage("GoalSFX");
			gameOver.SendMessage("Victory");
		}
	}
}
