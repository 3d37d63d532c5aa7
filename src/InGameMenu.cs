/*
 * Runs a pause menu. Escape or P stops the player, fades the music, sets Time.timeScale to 0 and
 * slides this object toward y 2.45. Once its local y falls below 0.13, three buttons appear.
 * Update handles arrow navigation and Return, while OnGUI draws the buttons and focuses the one
 * named after imSelectionID. imStart and imEnd record whether the menu is opening or closing, and
 * StaticManager.disableIM and levelStart decide whether it can open at all.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
	
	private GameObject music, player, gameOver;

	public GUISkin skin; 
	private float sw, sh;
	
	/// <summary>
	/// Lerp fraction per frame: each frame covers 25% of the remaining gap, so after n frames
	/// 0.75^n of it is left.
	/// </summary>
	private float smooth = .25f;
	
	private bool imStart, imEnd, 
		imShowButtons;
	
	private Vector3 currentPos;
	
	/// <summary>
	/// 0 restarts, 1 quits and 2 resumes. The value is also the GUI control name, so the focused
	/// button matches the keyboard choice.
	/// </summary>
	private int imSelectionID = 1;
	
	void Start(){
		
		music = GameObject.Find("Camera");
		player = GameObject.Find("Player");
		gameOver = GameObject.Find("GameOver");
		
	}
	
	void OnGUI(){
		
		GUI.skin = skin;
		
		if (imShowButtons && !StaticManager.disableIM){
			
			GUI.SetNextControlName("0");
			// Mouse clicks do nothing here; each action runs from Return in Update.
			if(GUI.Button(new Rect(sw - 160, sh - 70, 120, 60), new GUIContent(string.Empty, "Restart Level"), "RetryIcon")){
			}
			
			GUI.SetNextControlName("1");
			if (GUI.Button(new Rect(sw - 50, sh - 70, 120, 60), new GUIContent(string.Empty, "Quit to Menu"), "MenuIcon")){
			}
			
			GUI.SetNextControlName("2");
			if(GUI.Button(new Rect(sw + 50, sh - 70, 120, 60), new GUIContent(string.Empty, "Resume Game"), "NextIcon")){
			}
			
		}
		
		
		GUI.Label(new Rect(sw - 30, sh + 25, 100, 60), GUI.tooltip);
		// Focus is forced every frame, so the tooltip label shows the selected button's text.
		GUI.FocusControl(imSelectionID.ToString());
		
	}

	void Update () {
		
		// Screen centre, computed with integer division before the float assignment, so a width of
		// 1025 gives 512.
		sw = Screen.width / 2;
		sh = Screen.height / 2;
		
		if (imShowButtons && !StaticManager.disableIM){
			
			if (Input.GetKeyDown(KeyCode.Return)){
				
				if (imSelectionID == 0){
					gameOver.SendMessage("SetEndGameValues");
					imShowButtons = false;
				}
				
				else if (imSelectionID == 1){
					
					gameOver.SendMessage("SetEndGameValues");
					
					if(!StaticManager.editorMode){
						Application.LoadLevel(StaticManager.menu);
					}else{
						StaticManager.msgShowing = false;
						Application.LoadLevel(StaticManager.editor);
					}
					
					imShowButtons = false;
				}
				
				else if (imSelectionID == 2){
					player.SendMessage("StopPlayer");
					player.GetComponent<Animation>().Play();
					music.SendMessage("FadeMusic", false);
					imEnd = true;
					imStart = false;
					imShowButtons = false;
				}
				
				// Time.timeScale returns to 1 after any of the three choices.
				Time.timeScale = 1;
				
			}
			
			// Left cycles 2 → 1 → 0 → 2, and right cycles the other way.
			if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)){
				
				if (imSelectionID == 2){
					imSelectionID = 1;
				}
				
				else if (imSelectionID == 1){
					imSelectionID = 0;
				}
				
				else if (imSelectionID == 0){
					imSelectionID = 2;
				}
				
			}
			
			if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)){
				
				if (imSelectionID == 2){
					imSelectionID = 0;
				}
				
				else if (imSelectionID == 1){
					imSelectionID = 2;
				}
				
				else if (imSelectionID == 0){
					imSelectionID = 1;
				}
			}
			
		}
		
		
		if (!StaticManager.disableIM && StaticManager.levelStart){
			
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P)){
			
				// The first press opens the menu; a later press closes it only while imEnd is
				// still false.
				if (!imStart){
					
					player.SendMessage("StopPlayer");
					player.GetComponent<Animation>().Stop();
					music.SendMessage("FadeMusic", true);
					
					imSelectionID = 1;
					
					// Update keeps running at timeScale 0, and the slide uses a fixed Lerp
					// fraction rather than deltaTime, so the menu still moves.
					Time.timeScale = 0;
					imStart = true;
					imEnd = false;
				}
				
				else if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P)){
					
					if (!imEnd){
						player.SendMessage("StopPlayer");
						player.GetComponent<Animation>().Play();
						music.SendMessage("FadeMusic", false);
						Time.timeScale = 1;
						imEnd = true;
						imStart = false;
					}
					
				}
			
			}
			
		}
		
		currentPos = transform.position;
			
		if (imStart){
			
			transform.position = Vector3.Lerp(currentPos, new Vector3(currentPos.x, 2.45f, currentPos.z), smooth);
			
			// This test uses local y, while the Lerp above moves world y.
			if (transform.localPosition.y < .13f){
				imShowButtons = true;
			}

		}else if (imEnd){
			
			// Closing slides toward y 7 and hides the buttons at once.
			transform.position = Vector3.Lerp(currentPos, new Vector3(currentPos.x, 7, currentPos.z), smooth);
			
			imShowButtons = false;
			
		}
		
	}

}
