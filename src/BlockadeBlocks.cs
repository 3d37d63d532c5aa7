/*
 * Ends the run when the player's rigidbody hits this block. It sets StaticManager.disableIM, plays
 * the crash sound, stops the player and its animation, and sends EndGame to the GameOver object.
 */
using UnityEngine;

public class BlockadeBlocks : MonoBehaviour 
{
	private GameObject player;
	private GameObject gameOver;
	private GameObject audioController;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player");
		gameOver = GameObject.Find("GameOver");
		audioController = GameObject.Find("AudioController");
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.rigidbody.tag == "Player")
		{
			StaticManager.disableIM = true;
			Restart();
		}
	}
	
	void Restart()
	{
		audioController.SendMessage("CrashSFX");
		player.SendMessage("StopPlayer");
		player.GetComponent<Animation>().Stop();
		gameOver.SendMessage("EndGame");
	}
}
