/*
 * Runs the end-of-level screen. EndGame, sent by HoleBlock on a fall, and Victory, the win path,
 * each fade the scene, show the win or lose picture, fade the music and then show two buttons.
 * While the buttons show, left and right keys swap the focused button and Return acts on it. Both
 * choices call SetEndGameValues, which resets the shared StaticManager state and reloads the game
 * scene, moving to the next map after a win; choice 0 also loads the menu or the editor. A win on
 * levelFive skips the buttons and returns to the menu.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

    public GUISkin gameSkin;

    GameObject sceneCover, winandlose, music, inGameMenu;
    bool showButtons, win, lose;
    string selection;
    /// <summary>
    /// 0 is the left button (menu or editor) and 1 the right one (next level or retry); the
    /// selection starts on 1.
    /// </summary>
    int selectionID = 1;
    /// <summary>
    /// Screen centre, recomputed every frame so the buttons follow a resized window.
    /// </summary>
    float sw, sh;
	
	void Start ()
    {
        winandlose = GameObject.Find("WinAndLose");
        sceneCover = GameObject.Find("SceneCover");
        music = GameObject.Find("Camera");
        inGameMenu = GameObject.Find("IngameMenyBoard");
	}

    void Update()
    {
        sw = Screen.width / 2;
        sh = Screen.height / 2;

        if (showButtons)
        {
            // With only two buttons, either direction flips the choice.
            if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if(selectionID == 1)
                {
                    selectionID = 0;
                }
                else if(selectionID == 0)
                {
                    selectionID = 1;
                }
            }
            if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (selectionID == 1)
                {
                    selectionID = 0;
                }
                else if (selectionID == 0)
                {
                    selectionID = 1;
                }
            }

            if(Input.GetKeyDown(KeyCode.Return))
            {
                if(selectionID == 0)
                {
                    SetEndGameValues();
                    if (!StaticManager.editorMode)
                    {
                        Application.LoadLevel(StaticManager.menu);
                    }
                    else
                    {
                        // The editor's msgShowing flag is cleared before returning to the editor
                        // scene.
                        StaticManager.msgShowing = false;
                        Application.LoadLevel(StaticManager.editor);
                    }

                    showButtons = false;
                }
                else if(selectionID == 1)
                {
                    // The reload uses mapName, which a win has moved to the next level and a loss
                    // leaves unchanged, so this acts as next level or retry.
                    SetEndGameValues();
                    showButtons = false;
                }
            }
        }
    }

    void OnGUI()
    {
        GUI.skin = gameSkin;
        if(showButtons)
        {
            if (StaticManager.editorMode)
            {
                GUI.Box(new Rect(sw - 150, sh + 245, 300, 50), string.Empty);
                // The control names "0" and "1" match selectionID.ToString(), which FocusControl
                // below uses to highlight the keyboard choice. The button bodies are empty because
                // Return in Update does the work.
                GUI.SetNextControlName("0");
                if (GUI.Button(new Rect(sw - 120, sh + 240, 120, 60), new GUIContent(string.Empty,"Back to Editor"), "MenuIcon"))
                {
                };
                GUI.SetNextControlName("1");
                if (GUI.Button(new Rect(sw + 5, sh + 240, 120, 60), new GUIContent(string.Empty, "Retry"), "RetryIcon"))
                {
                };
            }
            else
            {
                GUI.Box(new Rect(sw - 150, sh + 245, 300, 50), string.Empty);
                GUI.SetNextControlName("0");
                if (GUI.Button(new Rect(sw - 120, sh + 240, 120, 60), new GUIContent(string.Empty,"Back to Menu"), "MenuIcon"))
                {
                };

                if (win)
                {
                    GUI.SetNextControlName("1");
                    if (GUI.Button(new Rect(sw + 5, sh + 240, 120, 60), new GUIContent(string.Empty, "Next Level"), "NextIcon"))
                    {
                    }
                    // GUI.color set here tints the tooltip label drawn after it: black over the
                    // white win fade, white over the black lose fade.
                    GUI.color = Color.black;
                }
                else if (lose)
                {
                    GUI.SetNextControlName("1");
                    if (GUI.Button(new Rect(sw + 5, sh + 240, 120, 60), new GUIContent(string.Empty, "Try Again"), "RetryIcon"))
                    {
                    };
                    GUI.color = Color.white;
                }
            }
            // Draws the tooltip text given to the buttons above, such as "Retry", below them.
            GUI.Label(new Rect(sw - 25, sh + 320, 100, 60), GUI.tooltip);

            GUI.FocusControl(selectionID.ToString());
        }

    }

    IEnumerator EndGame()
    {
        // The in-game menu object is destroyed first, so it is gone when the end screen appears.
        Destroy(inGameMenu);
        // SceneCover gets "Black" for a loss; Victory sends "White".
        sceneCover.SendMessage("ActivateFade", "Black");
        yield return new WaitForSeconds(1);
        winandlose.SendMessage("Show", "Lose");
        music.SendMessage("FadeMusic", true);
        yield return new WaitForSeconds(0.3f);
        // The buttons appear about 1.3 s after EndGame starts, after the fade and the picture have
        // begun.
        lose = true;
        showButtons = true;
    }

    IEnumerator Victory()
    {

        Destroy(inGameMenu);
        sceneCover.SendMessage("ActivateFade", "White");
        yield return new WaitForSeconds(1);
        winandlose.SendMessage("Show", "Win");
        music.SendMessage("FadeMusic", true);
        yield return new WaitForSeconds(0.3f);

        #region Level5 Check

        // Only levelFive ends the run. Its shared state is reset here directly instead of through
        // SetEndGameValues, and the menu loads after 3 s without showing buttons.
        if (StaticManager.mapName == "Assets/Levels/levelFive.txt")
        {
            StaticManager.levelStart = false;
            StaticManager.cameraZoomReady = false;
            StaticManager.lpCounter = 0;
            StaticManager.disableIM = false;
            yield return new WaitForSeconds(3);
            Application.LoadLevel(StaticManager.menu);
        }
        else
        {
            win = true;
            showButtons = true;
        }
        #endregion
    }

    void SetEndGameValues()
    {
        StaticManager.levelStart = false;
        StaticManager.cameraZoomReady = false;
        StaticManager.lpCounter = 0;

        #region Level Setup
        if (win)
        {
            switch (StaticManager.mapName)
            {
                case "Assets/Levels/levelOne.txt":
                    // Unlocks only go up to the next level's number, so beating level one with
                    // three levels unlocked leaves maxUnlockedLevel at 3.
                    if(StaticManager.maxUnlockedLevel < 2)
                    {
                        StaticManager.maxUnlockedLevel++;
                    }
                    StaticManager.mapName = "Assets/Levels/levelTwo.txt";
                    break;
                case "Assets/Levels/levelTwo.txt":
                    if (StaticManager.maxUnlockedLevel < 3)
                    {
                        StaticManager.maxUnlockedLevel++;
                    }
                    StaticManager.mapName = "Assets/Levels/levelThree.txt";
                    break;
                case "Assets/Levels/levelThree.txt":
                    if (StaticManager.maxUnlockedLevel < 4)
                    {
                        StaticManager.maxUnlockedLevel++;
                    }
                    StaticManager.mapName = "Assets/Levels/levelFour.txt";
                    break;
                case "Assets/Levels/levelFour.txt":
                    if (StaticManager.maxUnlockedLevel < 5)
                    {
                        StaticManager.maxUnlockedLevel++;
                    }
                    StaticManager.mapName = "Assets/Levels/levelFive.txt";
                    break;
            }
        }
        
        win = false;
        lose = false;
        // StaticManager.disableIM is set by HoleBlock when the player falls; it is cleared here
        // with the other shared values before the game scene loads.
        StaticManager.disableIM = false;
        Application.LoadLevel(StaticManager.game);
        #endregion
    }

}
