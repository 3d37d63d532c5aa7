using UnityEngine;

public class MainMenuScript : MonoBehaviour 
{
	
	//variables
	public GUISkin GameSkin;
	//used to remove the need for checks in OnGUI and in update, constantly calling bools, improves performance slightly
	private bool _isFirstMenu = true;
	/// <summary>
	/// With _isFirstMenu, these flags pick which menu draws and which keys apply; Escape resets
	/// them to the first menu.
	/// </summary>
	private bool _isCreditMenu = false;
	private bool _isLevelSelectMenu = false;
	//when a block is selected it will branch multiple times down the menu causing instant access to other menu items.
	//this prevents that from happening
	private bool _chooseOnce = false;

	// Main Menu
	private string[] buttons = { "Start", "Level Select", "Editor", "Credits", "Quit" };
	/// <summary>
	/// Index into buttons, kept in 0..4 by menuSelection's wrap-around.
	/// </summary>
	private int iSelected=0;
	private string[] buttonsLevel = { "Level1", "Level2", "Level3", "Level4", "Level5" };
	/// <summary>
	/// Index into buttonsLevel, kept below StaticManager.maxUnlockedLevel by menuSelectionLevel.
	/// </summary>
	private int iSelectedLevel=0;
	/// <summary>
	/// A is the vertical menu column, B the male icon and C the female icon; B and C double as the
	/// icons' control names.
	/// </summary>
	private string horizontalSelect = "A";
	private int ButtonWidth = 165;
	private int ButtonHeight = 33;

	//main menu gamecamera that *should* be the only one run!
	public Camera gameCamera; 
	//game objects
	private GameObject genderSelectGO;
	private GameObject leftBB;
	private GameObject rightBB;

	void Start () //gets lots of various components in start so it only has to call the value vs getting them via finds
	{
		genderSelectGO = GameObject.Find ("GenderSelect");
		leftBB = GameObject.Find ("LeftBB");
		rightBB = GameObject.Find ("RightBB");
		// The cursor is hidden and locked so the menu is driven by keys only.
		Cursor.visible = false;
		Screen.lockCursor = true;
		iSelected=0;
		iSelectedLevel=0;
	}

	void OnGUI() 
	{
		GUI.skin = GameSkin;
		// The logo is placed from screen size, e.g. a 1920 wide screen gives x = 1920/1.7 - 341,
		// about 788.
		GUI.Box(new Rect(((Screen.width/1.7f)-341),((Screen.height/2)-380) ,778,435), " ", "Logo");
		GenderSelection();
		FirstMenu();
		LevelSelectMenu();
		CreditsMenu();
	}
	
	void GenderSelection()
	{
		// These names must stay equal to the B and C values of horizontalSelect, or FocusControl
		// below finds no control.
		GUI.SetNextControlName("B");
		if (GUI.Button(new Rect( (Screen.width - (280-(ButtonWidth / 2))), (Screen.height / 2) + 10, 72.5f, 65.5f), string.Empty, "MaleIcon"))
		{
		}
		GUI.SetNextControlName("C");
		if (GUI.Button(new Rect( (Screen.width - (150-(ButtonWidth / 2))), (Screen.height / 2) + 10, 72.5f, 65.5f), string.Empty, "FemaleIcon"))
		{
		}
		//forcing a hover state re focus control so you can not use the mouse, and can still use the keys after mouse hover, called emulating hover state
		//if we used a library like nguick, this process would be automatically emulated
		//e.g. if you want to learn how to make UIs and buttons look cool and responsive to mouse clicks use a library/plugin for unity
		if (horizontalSelect == "B" || horizontalSelect == "C")
		{
			GUI.FocusControl(horizontalSelect);
		}
	}
	
	void FirstMenu ()
	{
		//first draw the first menu variables to the screen via boolean so this only has to be toggled/called one time
		//we cant bring up a button in an input select with this method, since it requires 2 bools, 
		//options are to use a switch (not super efficent), a state (more efficent than switches) or just bind it to a key using a hardbind on keys
		if (_isFirstMenu)
		{
			//referencing the buttons via strings since most are going to at least be referenced to a scene name or the array
			GUI.SetNextControlName(buttons[0]);
			// Buttons share one x: on a 1920 wide screen 1920/6 - 165/1.2 = 320 - 137.5 = 182.5.
			if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 15, ButtonWidth, ButtonHeight), string.Empty, "StartStyle"))
			{
				//start button pressed
			}
			
			// Control names are taken from buttons so FocusControl(buttons[iSelected]) can find
			// the drawn button.
			GUI.SetNextControlName(buttons[1]);
			if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 45, ButtonWidth, ButtonHeight), string.Empty, "LevelSelectStyle"))
			{
				//level select button pressed
			}
			GUI.SetNextControlName(buttons[2]);
			if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 80, ButtonWidth, ButtonHeight), string.Empty, "EditorStyle"))
			{
				///editor button pressed
			}
			
			GUI.SetNextControlName(buttons[3]);
			if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 115, ButtonWidth, ButtonHeight), string.Empty, "CreditsStyle"))
			{
				///credit button pressed
			}
			
			GUI.SetNextControlName(buttons[4]);
			if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 150, ButtonWidth, ButtonHeight), string.Empty, "QuitStyle"))
			{
				///quit button pressed
			}
			
			if (_isCreditMenu)
			{
				CreditsMenu();
			}
			
			// Focus goes to the column only while A is selected; otherwise GenderSelection focuses
			// an icon.
			if (horizontalSelect == "A")
			{
				GUI.FocusControl(buttons[iSelected]);
			}
		}
	}

	void LevelSelectMenu()
	{
		if (_isLevelSelectMenu)
		{
			// A level button is drawn only when unlocked, e.g. maxUnlockedLevel 3 shows Level1 to
			// Level3; at 0 none are drawn.
			if (StaticManager.maxUnlockedLevel - 1 >= 0)
			{
				GUI.SetNextControlName(buttonsLevel[0]);
				if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 10, ButtonWidth, ButtonHeight), string.Empty, "Level1Style"))
				{
					//level 1 button pressed
				}
			}
			if (StaticManager.maxUnlockedLevel - 1 >= 1)
			{
				GUI.SetNextControlName(buttonsLevel[1]);
				if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 45, ButtonWidth, ButtonHeight), string.Empty, "Level2Style"))
				{
					//Level 2 button pressed
				}
			}
			if (StaticManager.maxUnlockedLevel - 1 >= 2)
			{
				GUI.SetNextControlName(buttonsLevel[2]);
				if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 80, ButtonWidth, ButtonHeight), string.Empty, "Level3Style"))
				{
					//level 3 button pressed
				}
			}
			if (StaticManager.maxUnlockedLevel - 1 >= 3)
			{
				GUI.SetNextControlName(buttonsLevel[3]);
				if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 115, ButtonWidth, ButtonHeight), string.Empty, "Level4Style"))
				{
					//level 4 button pressed
				}
			}
			if (StaticManager.maxUnlockedLevel - 1 >= 4)
			{
				GUI.SetNextControlName(buttonsLevel[4]);
				if (GUI.Button(new Rect(((Screen.width / 6) - (ButtonWidth / 1.2f)), (Screen.height / 2) + 150, ButtonWidth, ButtonHeight), string.Empty, "Level5Style"))
				{
					//level 5 button pressed
				}
			}
			
			if (horizontalSelect == "A")
			{
				GUI.FocusControl(buttonsLevel[iSelectedLevel]);
			}
		}
	}

	void CreditsMenu()
	{
		if (_isCreditMenu)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", "CreditText");
			// Focus stays on the first menu's selected button while the credits cover the screen.
			GUI.FocusControl(buttons[iSelected]);
		}
	}

	/* @method(s) -> menu selection, gets the var that is being checked, gets the selected item index int form the parameters - just once instead of copying it across methods
	 * @param string[] buttonsArray = the main first menu's array
	 * @param int selectedItem = the value of the current index in the menu selection
	 * @param string direction = the 2 directions being checked - up or down. ummmm... is there only 2 options in most games besides military ranks?
	 */
	int menuSelection(string[] buttonsArray, int selectedItem, string direction)
	{	
		//checks to see if the up button has been pressed
		if (direction == "up")
		{
			//if something is selected it will go up by one
			if (selectedItem == 0)
				//if the selected item is the first item in the array, add the array length -1 to the selected item to go down to the bottom of the menu via up key
				//array length is 1 based, so we -1 since we must account for the first index being 0
				selectedItem = buttonsArray.Length-1;
			else
				//removes one item from selection - goes up a selection
				selectedItem--;
		}

		//checks to see if the down button has been pressed
		if (direction == "down")
		{
			//if something is selected it will go down by one
			if (selectedItem == buttonsArray.Length-1)
				//if it is the ast item in the array, rests the selection to the beginning
				selectedItem = 0;
			else
				//adds one to the selected items so it goes to the next in the menu list
				selectedItem++;
		}
		//sends the new menu value back to iSelected, drop the int if you do not want to store it into another var like iSelected. iSelected is a manipulated int when storedw
		return selectedItem;
	}

	//level select seems to have a mind of its own
	int menuSelectionLevel(int selectedItemLevel, string direction)
	{		
		//this controls the level select array and how it scrolls down
		if (direction == "up")
		{
			// Wraps within the unlocked levels, e.g. with maxUnlockedLevel 3, up from 0 gives 2.
			if (selectedItemLevel == 0)
				selectedItemLevel = StaticManager.maxUnlockedLevel-1;
			else
				selectedItemLevel--;
		}
		if (direction == "down")
		{
			// Down from the last unlocked level wraps to 0; otherwise it only steps forward while
			// the result stays unlocked.
			if (selectedItemLevel == StaticManager.maxUnlockedLevel-1)
				selectedItemLevel = 0;
			else if (selectedItemLevel + 1 <= StaticManager.maxUnlockedLevel-1)
				selectedItemLevel++;
		}
		
		return selectedItemLevel;
	}

	//limits the selection area to a single horizontal area
	string HorizontalSelection(string sel, string dir)
	{
		// Left cycles A to C to B to A and right cycles A to B to C to A; an unknown value is
		// returned unchanged.
		if (dir == "left")
		{
			if (sel == "A")
				sel = "C";
			else if (sel == "B")
				sel = "A";
			else if (sel == "C")
				sel = "B";
		}
		else if (dir == "right")
		{
			if (sel == "A")
				sel = "B";
			else if (sel == "B")
				sel = "C";
			else if (sel == "C")
				sel = "A";
		}
		
		return sel;
	}

	//plays different animation based on which image is hovered over.
	void BBAnimation(string hor)
	{
		// The left billboard animates while the menu column is selected, the right one for either
		// icon.
		if (hor == "A")
		{
			leftBB.GetComponent<Animation>().Play();
			rightBB.GetComponent<Animation>().Stop();
		}
		else
		{
			leftBB.GetComponent<Animation>().Stop();
			rightBB.GetComponent<Animation>().Play();
		}
	}
	
	void Update () 
	{
		BBAnimation(horizontalSelect);
		
		//NESTED menu selection.
		//most likely a better way to handle this, however this covers most requirements for tiered menu selection
		//and for "unity", it was easy to code, not the best coding for efficency, UI selection could be done a much better way
		//usually things are nested like this to cover a common condition. EG; horizontal selection is nested further down in the main system
		
		//checks if the first menu is shown and if the gender selection is being used
		if (_isFirstMenu)
		{
			//up key is pressed
			if ((Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)) && horizontalSelect == "A")
				iSelected = menuSelection(buttons, iSelected, "up");

			//down key is  pressed
			if ((Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) && horizontalSelect == "A")
				iSelected = menuSelection(buttons, iSelected, "down");
			
		}
			
		//if the level select menu has been tripped
		if (_isLevelSelectMenu)
		{
			if ((Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)) && horizontalSelect == "A")
				iSelectedLevel = menuSelectionLevel(iSelectedLevel, "up");
			
			if ((Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) && horizontalSelect == "A")
				iSelectedLevel = menuSelectionLevel(iSelectedLevel, "down");
		}
		
		// Left and right are read in every menu state, including credits and level select.
		if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
			horizontalSelect = HorizontalSelection(horizontalSelect, "left");
		if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
			horizontalSelect = HorizontalSelection(horizontalSelect, "right");
		
		// The first-menu block runs before the level-select block in the same frame, which is why
		// _chooseOnce exists.
		if (Input.GetKeyDown(KeyCode.Return))
		{
			if (_isFirstMenu && horizontalSelect == "A")
			{
				if (iSelected == 0)
				{
					_isFirstMenu = false;
					//set the mapname for the test level for debug
					StaticManager.mapName = "Assets/Levels/levelOne.txt";
					
					// StaticManager's fields are static, so the map path set above survives this
					// scene load.
					Application.LoadLevel(StaticManager.game);
				}
				
				// These indices follow the order of buttons: 0 Start, 1 Level Select, 2 Editor, 3
				// Credits, 4 Quit; reordering the array needs matching changes here.
				if (iSelected == 1)
				{
					_isFirstMenu = false;
					_isLevelSelectMenu = true;
					// Without this, the same Return press would reach the level-select block below
					// and load a level at once.
					_chooseOnce = true;
				}
				
				if (iSelected == 2)
				{
					Application.LoadLevel(StaticManager.editor);
				}
				if (iSelected == 3)
				{
					_isFirstMenu = false;
					_isCreditMenu = true;
				}
				if (iSelected == 4)
				{
					// Application.Quit is ignored when running in the editor.
					Application.Quit();
				}
			}
			
			if (_isLevelSelectMenu && horizontalSelect == "A")
			{
				if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
					iSelectedLevel = menuSelectionLevel(iSelectedLevel, "up");
				
				if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
					iSelectedLevel = menuSelectionLevel(iSelectedLevel, "down");
				
				if (iSelectedLevel == 0 && _chooseOnce == false)
				{	
					StaticManager.mapName = "Assets/Levels/levelOne.txt";
					Application.LoadLevel(StaticManager.game);
				}
				
				if (iSelectedLevel == 1 && _chooseOnce == false)
				{
					StaticManager.mapName = "Assets/Levels/levelTwo.txt";
					Application.LoadLevel(StaticManager.game);
				}
				
				if (iSelectedLevel == 2 && _chooseOnce == false)
				{
					StaticManager.mapName = "Assets/Levels/levelThree.txt";
					Application.LoadLevel(StaticManager.game);
				}
				
				if (iSelectedLevel == 3 && _chooseOnce == false)
				{
					StaticManager.mapName = "Assets/Levels/levelFour.txt";
					Application.LoadLevel(StaticManager.game);
				}
				
				if (iSelectedLevel == 4 && _chooseOnce == false)
				{
					StaticManager.mapName = "Assets/Levels/levelFive.txt";
					Application.LoadLevel(StaticManager.game);
				}
			}

			// Choosing an icon sends the gender and puts selection back on the menu column;
			// skipped on the press that opened level select.
			if (horizontalSelect == "B" && _chooseOnce == false)
			{
				genderSelectGO.SendMessage("SelectGender", "Male");
				horizontalSelect = "A";
			}
			else if (horizontalSelect == "C" && _chooseOnce == false)
			{
				genderSelectGO.SendMessage("SelectGender", "Female");
				horizontalSelect = "A";
			}
			
			// Cleared at the end of every Return press so the next one is handled normally.
			_chooseOnce = false;
		}

		//escape key or backspace if we are in a menu that does not have a back button
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
		{
			// The level index goes back to 0 but iSelected is kept, so the first menu reopens on
			// the last chosen button.
			iSelectedLevel = 0;
			_isCreditMenu = false;
			_isLevelSelectMenu = false;
			_isFirstMenu = true;
		}
	}
}
