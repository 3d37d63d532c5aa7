/*
 * When the player hits this block, the jump sound plays and the player's velocity becomes 3.1
 * straight up, which also zeroes any sideways or forward motion.
 */
using UnityEngine;

public class JumpBlock : MonoBehaviour {

    GameObject audioController;

    void Start()
    {
        audioController = GameObject.Find("AudioController");
    }

    void OnCollisionEnter(Collision col )
    {
        if(col.gameObject.tag == "Player")
        {
            audioController.SendMessage("JumpSFX");
            col.rigidbody.velocity = new Vector3(0, 3.1f , 0);
        }
    }

}
