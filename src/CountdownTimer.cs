/*
 * Runs the start-of-level countdown every frame until StaticManager.levelStart is set. The red,
 * yellow and green halos light in turn, each with a ready sound. Then the go sound plays, the
 * camera zoom flag is raised, and levelStart turns true shortly after. Time is measured from this
 * script's Start, so the whole sequence ends about six seconds later.
 */
using UnityEngine;
using System.Collections;

public class CountdownTimer : MonoBehaviour {

    float timer;
    float timerStartValue;
    public GameObject green, yellow, red;

    Component redHalo, yellowHalo, greenHalo;

    GameObject audioController;
    /// <summary>
    /// One flag per cue, so each sound plays once even though its window spans many frames.
    /// </summary>
    bool playOne;
    bool playTwo;
    bool playThree;
    bool playFour;

	// Use this for initialization
	void Start ()
    {
        audioController = GameObject.Find("AudioController");
        timerStartValue = Time.time;
        playOne = false;
        playTwo = false;
        playThree = false;
        playFour = false;

        // The Halo components are fetched by name and switched through reflection on their enabled
        // property; all three start dark.
        redHalo = red.GetComponent("Halo");
        yellowHalo = yellow.GetComponent("Halo");
        greenHalo = green.GetComponent("Halo");

        redHalo.GetType().GetProperty("enabled").SetValue(redHalo, false, null);
        yellowHalo.GetType().GetProperty("enabled").SetValue(yellowHalo, false, null);
        greenHalo.GetType().GetProperty("enabled").SetValue(greenHalo, false, null);
    }
	
	// Update is called once per frame
	void Update ()
    {
        StartCountdownTimer();
	}

    void StartCountdownTimer()
    {
        if (!StaticManager.levelStart)
        {
           // timer is -6 at Start and reaches 0 six seconds later; for example, 2.5 s after Start
           // it is -3.5, which falls in the red window.
           timer = Time.time - (timerStartValue + 6);
           
            // Each window is one second with open bounds, so a frame landing exactly on -4, -3,
            // -2, -1 or 0 matches none of them.
            if (timer < -3f && timer > -4f)
            {
                redHalo.GetType().GetProperty("enabled").SetValue(redHalo, true, null);
                if (!playOne)
                {
                    audioController.SendMessage("RdySFX");
                    playOne = true;
                }
            }
            else if (timer < -2f && timer > -3f)
            {
                redHalo.GetType().GetProperty("enabled").SetValue(redHalo, false, null);
                yellowHalo.GetType().GetProperty("enabled").SetValue(yellowHalo, true, null);
                if (!playTwo)
                {
                    audioController.SendMessage("RdySFX");
                    playTwo = true;
                }
            }
            else if (timer < -1f && timer > -2f)
            {
                yellowHalo.GetType().GetProperty("enabled").SetValue(yellowHalo, false, null);
                greenHalo.GetType().GetProperty("enabled").SetValue(greenHalo, true, null);
                if (!playThree)
                {
                    audioController.SendMessage("RdySFX");
                    playThree = true;
                }
            }
            else if (timer < 0f && timer > -1f)
            {
               StaticManager.cameraZoomReady = true;
                // This branch runs on every frame of the last window and starts a StartLevel each
                // time. The first one to finish sets levelStart, which stops all of this method's
                // branches.
                StartCoroutine(StartLevel());
                if (!playFour)
                {
                    audioController.SendMessage("GoSFX");
                    playFour = true;
                }
            }
            if (timer > 0)
            {
                timer = -5;
            }
        }
    }
    IEnumerator StartLevel()
    {
        // The 0.8 s wait comes after the go cue and before StaticManager.levelStart frees play.
        yield return new WaitForSeconds(0.8f);
        StaticManager.levelStart = true;
    }
}
