/*
 * Sits on both player models and keeps only the one matching StaticManager.gender: the other model
 * is deactivated and the kept one is renamed "Player". Because this runs in Awake, the rename is
 * in place before Start methods, such as HoleBlock's, look up "Player" by name.
 */
using UnityEngine;

public class GenSelect : MonoBehaviour {
	
    void Awake()
    {
        if (StaticManager.gender == "Male")
        {
            if(this.gameObject.name == "PlayerF")
            {
                this.gameObject.SetActive(false);
                   
            }
            else if(this.gameObject.name == "PlayerM")
            {
                this.gameObject.name = "Player";
            }
        }
        else if(StaticManager.gender == "Female")
        {
            if (this.gameObject.name == "PlayerM")
            {
                this.gameObject.SetActive(false);

            }
            else if (this.gameObject.name == "PlayerF")
            {
                this.gameObject.name = "Player";
            }
        }
        else
        {
            // Any other gender value leaves both models active under their original names.
            Debug.Log("Gender selection error at GenSelect.cs!");
        }
    }
}
