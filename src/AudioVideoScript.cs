using UnityEngine;

/// <summary>
/// Without a saved key, the volume and the camera's field of view keep their scene values.
/// </summary>
public class AudioVideoScript : MonoBehaviour {
	
	public Camera gameCamera;

	// Use this for initialization
	void Start () {
		//checks to see if there is a volume and fov preference, if so, sets the level to the last settings
		if (PlayerPrefs.HasKey("Game Volume"))
			AudioListener.volume = PlayerPrefs.GetFloat("Game Volume");
		if (PlayerPrefs.HasKey("Game FOV"))
			gameCamera.fieldOfView = PlayerPrefs.GetFloat("Game FOV");
	}
}
