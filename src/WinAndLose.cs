/*
 * Shows the win or lose picture named by GameOver's Show message and fades its GUITexture alpha
 * toward 1 each frame. If both flags were set, win takes precedence.
 */
using UnityEngine;

public class WinAndLose : MonoBehaviour {

    public float fadeTimer;
    public Texture winGT, loseGT;
    bool winT, loseT;
    float alpha;

	// Use this for initialization
	void Start ()
    {	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (winT)
        {
            GetComponent<GUITexture>().texture = winGT;
            Fade();
        }
        else if (loseT)
        {
            GetComponent<GUITexture>().texture = loseGT;
            Fade();
        }
	}
    void Show(string pick)
    {
        if(pick == "Win")
        {
            winT = true;
        }
        else if(pick == "Lose")
        {
            loseT = true;
        }
    }
    void Fade()
    {
        alpha = Mathf.Lerp(alpha, 1f, fadeTimer * Time.deltaTime);
        // Only alpha changes; the red, green and blue values stay as set on the component. Alpha
        // eases toward 1 the same way as in SceneCover.
        GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, alpha);
    }
}
