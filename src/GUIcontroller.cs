/*
 * Shows StaticManager.lpCounter every frame, padded to two digits, so 7 reads "07" and 12 reads
 * "12".
 */
using UnityEngine;

public class GUIcontroller : MonoBehaviour {

    public GUIText lpCounter;
    // Update is called once per frame
    void Update ()
    {
        if (StaticManager.lpCounter < 10)
        {
            lpCounter.text = "0" + StaticManager.lpCounter.ToString();
        }
        else
        {
            lpCounter.text = StaticManager.lpCounter.ToString();
        }
          
	}
}
