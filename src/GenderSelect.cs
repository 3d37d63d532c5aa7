using UnityEngine;

public class GenderSelect : MonoBehaviour {

	public GameObject maleModel;
	public GameObject femaleModel;

	void SelectGender(string gender)
	{
		//toggles the correct model based on the choice of male or female
		//sets the gender variable in the static manager (this way no other scene needs any gender checking)
		if (gender == "Male")
		{
			maleModel.gameObject.SetActive (true);
			femaleModel.gameObject.SetActive (false);
		}
		else if (gender == "Female")
		{
			maleModel.gameObject.SetActive (false);
			femaleModel.gameObject.SetActive (true);
		}
		// Stored for any string, so a value other than Male or Female leaves both models unchanged
		// but is still recorded.
		StaticManager.gender = gender;
	}
}
