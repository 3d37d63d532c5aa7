/*
 * Fades a full-screen GUITexture to black or white once GameOver sends ActivateFade. The flags are
 * never cleared, so the fade holds for the rest of the scene.
 */
using UnityEngine;

public class SceneCover : MonoBehaviour {

    public float fadeTimer;
    public Texture whiteTexture, blackTexture;
    bool fadeWhite, fadeBlack;
    float alpha;

    // Update is called once per frame
    void Update ()
    {
        if (fadeBlack)
        {
            GetComponent<GUITexture>().texture = blackTexture;
            Fade(0);
        }
        if (fadeWhite)
        {
            GetComponent<GUITexture>().texture = whiteTexture;
            Fade(1);
        }
    }

    void ActivateFade(string colorpick)
    {
        if (colorpick == "Black")
        {
            fadeBlack = true;
        }
        else if (colorpick == "White")
        {
            fadeWhite = true;
        }
    }
    /// <summary>
    /// A color of 0 gives black and 1 gives white. Lerp moves alpha a fraction fadeTimer *
    /// deltaTime of the way to 1 each frame; with fadeTimer 2 at 50 fps, alpha goes 0, 0.04, 0.078
    /// and closes in on 1 without overshooting.
    /// </summary>
    void Fade(int color)
    {
        alpha = Mathf.Lerp(alpha, 1f, fadeTimer * Time.deltaTime);
        GetComponent<GUITexture>().color = new Color(color, color, color, alpha);
    }
}
