/*
 * A trigger pickup: when the player enters it, a sound plays, StaticManager.lpCounter (shown by
 * GUIcontroller) rises by one, and the pickup destroys itself.
 */
using UnityEngine;

public class LPCollect : MonoBehaviour {

    GameObject audioController;

	// Use this for initialization
	void Start ()
    {
        audioController = GameObject.Find("AudioController");
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioController.SendMessage("CDSFX");
            StaticManager.lpCounter++;
            Destroy(gameObject);
        }
    }
}
