/*
 * Ends the game when the player lands on a hole block. Input is disabled, and the player is
 * snapped over the hole and stopped. After 0.8 s the fall sound plays, the hole block is removed,
 * the player is pushed down, and GameOver is sent EndGame.
 */
using UnityEngine;
using System.Collections;

public class HoleBlock : MonoBehaviour {

    GameObject player;
    GameObject audioController;
    GameObject gameOver;

    void Start()
    {
        player = GameObject.Find("Player");
        audioController = GameObject.Find("AudioController");
        gameOver = GameObject.Find("GameOver");
    }

    void OnCollisionEnter(Collision col)
    {
        // The tag is read from the colliding body's rigidbody.
        if (col.rigidbody.tag == "Player")
        {
            StaticManager.disableIM = true;
            StartCoroutine(CartoonFall());
        }
    }
    IEnumerator CartoonFall()
    {
        // Only x and z move to the hole's centre; the player's height is kept.
        player.transform.position = new Vector3(transform.position.x, player.transform.position.y, transform.position.z);
        player.SendMessage("StopPlayer");
        player.GetComponent<Animation>().Stop();
        StaticManager.cameraZoomReady = false;
        yield return new WaitForSeconds(0.8f);
        audioController.SendMessage("FallSFX");
        // Destroy takes effect at the end of the frame, so the lines below still run; removing the
        // hole block lets the player drop through it.
        Destroy(gameObject);
        player.GetComponent<Rigidbody>().AddForce(Vector3.down * 10, ForceMode.Impulse);
        gameOver.SendMessage("EndGame");
    }
}
