/*
 * Samples the audio listener's spectrum every frame and stretches the y scale of objects tagged c1
 * to c4. Each tag is driven by the summed energy of one fixed group of bins.
 */
using UnityEngine;

public class SpectrumAnalyzer : MonoBehaviour {
	
	public int spectrumScale;
	
	private float c1, c2, c3, c4;

	void Update () {
		
		//get c1 c2 c3 c4 spectrum data
		float[] spectrum = AudioListener.GetSpectrumData(1024,0, FFTWindow.Hamming);
		
		// The bins summed are 2–4, 11–13, 22–24 and 44–49 from 1024 bins of channel 0. c4 adds six
		// bins to the others' three, so it tends to read higher.
		c1 = spectrum[3] + spectrum[2] + spectrum[4];
		c2 = spectrum[13] + spectrum[12] + spectrum[11];
		c3 = spectrum[22] + spectrum[23] + spectrum[24];
		c4 = spectrum[44] + spectrum[45] + spectrum[46]  + spectrum[47] + spectrum[48] + spectrum[49];
		
		//find c1 c2 c3 c4 tagged game objects
		GameObject[] cLevelOneBar = GameObject.FindGameObjectsWithTag("c1");
		// The tags are looked up every frame; Unity throws if a tag is not defined in the project.
		GameObject[] cLevelTwoBar = GameObject.FindGameObjectsWithTag("c2");
		GameObject[] cLevelThreeBar = GameObject.FindGameObjectsWithTag("c3");
		GameObject[] cLevelFourBar = GameObject.FindGameObjectsWithTag("c4");
		
		//set the scale of found objects accosding to c1 c2 c3 c4 values
		for(int i = 0; i < cLevelOneBar.Length; i++){
			// Height is 30.3005 + c1 * spectrumScale, keeping x and z. With c1 = 0.02 and a scale
			// of 100 this gives 32.3005, and silence returns the base 30.3005.
			cLevelOneBar[i].transform.localScale = new Vector3(cLevelOneBar[i].transform.localScale.x, 30.3005f + c1 * spectrumScale, cLevelOneBar[i].transform.localScale.z);
		}

		for(int i = 0; i < cLevelTwoBar.Length; i++){
			cLevelTwoBar[i].transform.localScale = new Vector3(cLevelTwoBar[i].transform.localScale.x, 30.3005f + c2 * spectrumScale, cLevelTwoBar[i].transform.localScale.z);
		}
		
		for(int i = 0; i < cLevelThreeBar.Length; i++){
			cLevelThreeBar[i].transform.localScale = new Vector3(cLevelThreeBar[i].transform.localScale.x, 30.3005f + c3 * spectrumScale, cLevelThreeBar[i].transform.localScale.z);
		}
		
		for(int i = 0; i < cLevelFourBar.Length; i++){
			cLevelFourBar[i].transform.localScale = new Vector3(cLevelFourBar[i].transform.localScale.x, 30.3005f + c4 * spectrumScale, cLevelFourBar[i].transform.localScale.z);
		}

	}
}
