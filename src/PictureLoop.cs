using UnityEngine;
using System.Collections;

public class PictureLoop : MonoBehaviour {

	//attach to video texture gameobject
	public Texture picOne;
	public Texture picTwo;
	public Texture picThree;
	public Texture picFour;
	public Texture picFive;
	public Texture picSix;
	public Texture picSeven;
	public float waitForSecound = 1.5f;

	void Start () {
	
		StartCoroutine (Loop ());
	
	}

	/// <summary>
	/// Shows the seven textures in order, each for waitForSecound seconds, then loads the editor
	/// scene; the default 1.5 s gives 10.5 s in all.
	/// </summary>
	IEnumerator Loop() {

		GetComponent<GUITexture>().texture = picOne;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picTwo;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picThree;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picFour;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picFive;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picSix;
		yield return new WaitForSeconds (waitForSecound);

		GetComponent<GUITexture>().texture = picSeven;
		yield return new WaitForSeconds (waitForSecound);


		Application.LoadLevel (StaticManager.editor);
	}

}
