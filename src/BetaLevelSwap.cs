/*
 * Debug level switch: holding a number key from 1 to 5 stores that level's map file path in
 * StaticManager.mapName. It then sends SetEndGameValues to the GameOver object.
 */
using UnityEngine;

public class BetaLevelSwap : MonoBehaviour 
{
	private GameObject gameOver;
	// Use this for initialization
	void Start () {
		gameOver = GameObject.Find("GameOver");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey is true on every frame the key is held, so the message repeats while it is down.
		// The else-if chain lets only the lowest-numbered held key count.
		if (Input.GetKey(KeyCode.Alpha1))
		{
			StaticManager.mapName = "Assets/Levels/levelOne.txt";
			gameOver.SendMessage("SetEndGameValues");
		}
		else if (Input.GetKey(KeyCode.Alpha2))
		{
			StaticManager.mapName = "Assets/Levels/levelTwo.txt";
			gameOver.SendMessage("SetEndGameValues");
		}
		else if (Input.GetKey(KeyCode.Alpha3))
		{
			StaticManager.mapName = "Assets/Levels/levelThree.txt";
			gameOver.SendMessage("SetEndGameValues");
		}
		else if (Input.GetKey(KeyCode.Alpha4))
		{
			StaticManager.mapName = "Assets/Levels/levelFour.txt";
			gameOver.SendMessage("SetEndGameValues");
		}
		else if (Input.GetKey(KeyCode.Alpha5))
		{
			StaticManager.mapName = "Assets/Levels/levelFive.txt";
			gameOver.SendMessage("SetEndGameValues");
		}
	}
}
