/*
 * Picks RenderSettings.skybox once at start from StaticManager.mapName. Five level paths map to
 * fixed materials, and any other name falls back to a random choice among all six.
 */
using UnityEngine;

public class SkyboxController : MonoBehaviour {

	public Material skyboxOne, 
	skyboxTwo,
	skyboxThree,
	skyboxFour, 
	skyboxFive, 
	skyboxSix;
	
	//switches the skybox according to the map name
	void Start () {
		
		switch(StaticManager.mapName){
			
		case "Assets/Levels/levelOne.txt":
			// The mapping is not in numeric order; level one uses skyboxThree.
			RenderSettings.skybox = skyboxThree;
			break;
		case "Assets/Levels/levelTwo.txt":
			RenderSettings.skybox = skyboxTwo;
			break;
		case "Assets/Levels/levelThree.txt":
			RenderSettings.skybox = skyboxSix;
			break;
		case "Assets/Levels/levelFour.txt":
			RenderSettings.skybox = skyboxFour;
			break;
		case "Assets/Levels/levelFive.txt":
			RenderSettings.skybox = skyboxFive;
			break;
		default:
			RandomSkybox();
			break;
		
		}
		
	}
	
	//random skybox generation in case map doesnt have a skybox associated with it
	void RandomSkybox(){
		
		// The integer Random.Range excludes its upper bound, giving 1 to 6, so every case below
		// can be hit and none is missed.
		int rnd = Random.Range(1, 7);
		
		switch(rnd){
			
		case 1:
			RenderSettings.skybox = skyboxOne;
			break;
		case 2:
			RenderSettings.skybox = skyboxTwo;
			break;
		case 3:
			RenderSettings.skybox = skyboxThree;
			break;
		case 4:
			RenderSettings.skybox = skyboxFour;
			break;
		case 5:
			RenderSettings.skybox = skyboxFive;
			break;
		case 6:
			RenderSettings.skybox = skyboxSix;
			break;	
		}
		
	}
}
