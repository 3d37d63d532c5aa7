/*
 * Plays one clip chosen by StaticManager.mapName and ramps the AudioSource volume up toward 0.7 or
 * down toward 0.25. FadeMusic(false) sets the ramp up and FadeMusic(true) sets it down. Update
 * applies the current volume, then steps it by 0.005.
 */
using UnityEngine;

public class LevelMusic : MonoBehaviour {

	public AudioClip songOne,
	songTwo, 
	songThree, 
	songFour,
	songFive;
	
	bool fadeIn, fadeOut;
	
	float vol = .2f;
	
	void Start () {
		
		GetComponent<AudioSource>().volume = vol;
		
		PlayRightSong();
		FadeMusic(false);
	}

	void Update () {
		
		// The volume is applied before the step, so each change takes effect one frame later.
		GetComponent<AudioSource>().volume = vol;
		
		if(fadeIn){
			// The step is per frame, not per second: rising from 0.2 to 0.7 takes 100 frames.
			if(vol < .7f){vol += .005f;}
		}
		else if(fadeOut){
			if(vol > .25f){vol -= .005f;}
		}
		
	}
	
	void FadeMusic(bool b){

		if(!b){fadeIn = true; fadeOut = false;}
		else if(b){fadeIn = false; fadeOut = true;}
		
	}
	
	//PlaySong Switch
	void PlayRightSong(){

		// A mapName matching none of these paths plays no clip.
		if(StaticManager.mapName == "Assets/Levels/levelOne.txt"){
			GetComponent<AudioSource>().PlayOneShot(songOne, .7f);
		}
		
		else if (StaticManager.mapName == "Assets/Levels/levelTwo.txt"){
			GetComponent<AudioSource>().PlayOneShot(songTwo, .7f);
		}
		
		else if (StaticManager.mapName == "Assets/Levels/levelThree.txt"){
			GetComponent<AudioSource>().PlayOneShot(songThree, .7f);
		}
		
		else if (StaticManager.mapName == "Assets/Levels/levelFour.txt"){
			GetComponent<AudioSource>().PlayOneShot(songFour, .7f);
		}
		
		else if (StaticManager.mapName == "Assets/Levels/levelFive.txt"){
			GetComponent<AudioSource>().PlayOneShot(songFive, .7f);
		}
		
	}
	
}
