/*
 * Each time the player's rigidbody touches this block, plays the boost sound and sends StartBoost
 * to the Player object. Nothing stops it from firing again on later contacts.
 */
using UnityEngine;

public class BoostBlock : MonoBehaviour 
{
	private GameObject player;
	private GameObject audioController;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		audioController = GameObject.Find("AudioController");
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.rigidbody.tag == "Player")
		{
			audioController.SendMessage("BoostSFX");
			player.SendMessage("StartBoost");
		}
	}
}
