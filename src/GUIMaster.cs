using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Drives the editor screens: the start menu with new or load, then the block manager, block-type
/// buttons and the save/load options once a level exists.
/// </summary>
public class GUIMaster : MonoBehaviour {

	int rows;

	//Check for generation
	bool generated = false;

	//Check for showing load and save windows
	bool showSaveWindow = false;
	bool showLoadWindow = false;
	bool mainLoadWindow = false;

	GameObject generator;
	GameObject cameraGO;
	
	//Store all the saved custom maps
	List<string> customMapList;

	//So it does get some from BlockSelection class
	BlockSelection blockSelectionScript;

	/// <summary>
	/// Upper limit checked against the row count typed on the start screen.
	/// </summary>
	public int capNumberOfBlocks = 2500;
	string textInput = "1000";
	string textX = "0";
	string textY = "0";
	string textZ = "0";
	string textLevelname = "DefaultMap";
	/// <summary>
	/// Screen size is taken once when the component is created, so later resolution changes do not
	/// move the GUI.
	/// </summary>
	float gameWidth = Screen.width;
	float gameHeight = Screen.height;
	// Use this for initialization
	void Start () 
	{
		StaticManager.editorMode = true;
		Cursor.visible = true;
		Screen.lockCursor = false;
		customMapList = new List<string>();
		generator = GameObject.Find("Generator");
		cameraGO = GameObject.Find("Main Camera");
		blockSelectionScript = cameraGO.GetComponent<BlockSelection>();
	}

	/// <summary>
	/// Called by LoadAFile after a file is loaded, to switch from the start menu to the editing
	/// panels.
	/// </summary>
	void GeneratedOver()
	{
		generated = true;
	}

	// Draws the editor GUI
	void OnGUI () 
	{
		//If not generated
		if(!generated)
		{
			//Draw the editor box
			
			//msg prevents the box from showing
			if(!StaticManager.msgShowing)
			{
				// Fills in the start window behind its controls; hidden while a message window is
				// open so it does not cover that window.
				GUI.Box(new Rect(gameWidth/2-250,gameHeight/2-175,500,400),"Hover or Die - Level Editor\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\n|\nCopyright © 2014 \n Jane Doe  -  www.studio.example");
			}

			//If mainLoadWindow is false
			if(!mainLoadWindow)
			{
				//Make a new level
				GUI.Label(new Rect(gameWidth/2-180,(gameHeight/2)-70,120,20), "Make a new level");
				
				//Text input and label for rows
				GUI.Label(new Rect(gameWidth/2-200,(gameHeight/2)-30,80,20), "Rows");
				// Limited to 4 characters, so at most 9999 can be typed before the cap check.
				textInput = GUI.TextField(new Rect(gameWidth/2-150,(gameHeight/2)-30,80,20),textInput,4);
				
				//Generate row generation
				if(GUI.Button(new Rect(gameWidth/2-140,(gameHeight/2)+10,70,30), "Generate"))
				{
					// A failed parse sets rows to 0, which passes the cap check, so GenerateMap is
					// sent with 0.
					int.TryParse(textInput, out rows);
					//Block cap limit
					if(rows <= capNumberOfBlocks)
					{
						generator.SendMessage("GenerateMap", rows);
						generated = true;
					}
					else
					{
						Debug.Log ("More blocks than the allowed Block cap");
					}
				}
			}
			//When mainLoadWindow is true
			else if(!StaticManager.msgShowing)
			{
				if(GUI.Button(new Rect(gameWidth/2+90,(gameHeight/2)+20,70,30), "Cancel"))
				{
					mainLoadWindow = false;
				}

				//Clears list and updates it everytime this function gets called
				//Will make sure custom saved maps get loaded
				customMapList.Clear();
				
				//TextgameObjects for each file found
				var dir = new DirectoryInfo("Assets/Levels/Editor/");
				// The folder is read again on every OnGUI call, so files saved or deleted show up
				// at once.
				FileInfo[] info = dir.GetFiles("*.txt");
				
				//Set count to 0
				int count = 0;
				
				//foreach to extract file that has ended with .txt
				foreach (FileInfo f in info) 
				{
					// Buttons stack downward 35 pixels apart, one per file, in GetFiles order.
					if(GUI.Button(new Rect(gameWidth/2-220,(gameHeight/2)-130+(35*count),180,30),f.Name))
					{
						// LoadChoice is handled by another component on this GameObject, which
						// opens the message window for the file.
						SendMessage("LoadChoice",f.Name);
					}
					customMapList.Add(f.Name);
					count++;
				}
			}
			
			//Load level label
			if(!StaticManager.msgShowing)
			{
				GUI.Label(new Rect(gameWidth/2+70,(gameHeight/2)-70,120,20), "Load existing level");
				
				//Load button will make the Main window active to choose level
				if(GUI.Button(new Rect(gameWidth/2+90,(gameHeight/2)-20,70,30), "Load"))
				{
					mainLoadWindow = true;
				}
			}
		}

		//When everything is generated, show Block manager, Block options and Options
		else
		{
			//Block Manager
			GUI.Box(new Rect(10,10,230,180),"Block Manager");
			
			//Add rows
			GUI.Label(new Rect(35,50,80,20), "Add Rows");
			if(GUI.Button(new Rect(105,45,30,30), "1"))
			{
				blockSelectionScript.SendMessage("AddRows", 1);
			}
			if(GUI.Button(new Rect(135,45,30,30), "10"))
			{
				blockSelectionScript.SendMessage("AddRows", 10);
			}
			if(GUI.Button(new Rect(165,45,35,30), "100"))
			{
				blockSelectionScript.SendMessage("AddRows", 100);
			}

			//Delete rows
			GUI.Label(new Rect(35,90,80,20), "Del Rows");
			if(GUI.Button(new Rect(105,85,30,30), "1"))
			{
				blockSelectionScript.SendMessage("DelRows", 1);
			}
			if(GUI.Button(new Rect(135,85,30,30), "10"))
			{
				blockSelectionScript.SendMessage("DelRows", 10);
			}
			if(GUI.Button(new Rect(165,85,35,30), "100"))
			{
				blockSelectionScript.SendMessage("DelRows", 100);
			}
			
			//Block list count and deselect
			if(GUI.Button(new Rect(35,135,70,30), "BlockList"))
			{
				// Handled by the generator; this script sends the message and does nothing else.
				generator.SendMessage("ListCount");
			}
			if(GUI.Button(new Rect(130,135,70,30), "Deselect"))
			{
				// Only one kind of selection is cleared, matching whichever is active.
				if(blockSelectionScript.multiInUse)
				{
					blockSelectionScript.SendMessage("DeselectBlockMulti");
				}
				else
				{
					blockSelectionScript.SendMessage("DeselectBlock");
				}
			}
			
			
			//Selected block check - Only show this box if somethings is selected
			if(blockSelectionScript.selectedBlock || blockSelectionScript.multiSelect.Count > 0)
			{
				
				//Block Info box
				GUI.Box(new Rect(10,200,230,500),"Selected block");
				
				//Regular
				GUI.Label(new Rect(130,233,200,22), "Regular block");
				if(GUI.Button(new Rect(35,230,70,30), "X"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'x');

				}
				//Double
				GUI.Label(new Rect(130,273,200,22), "Double block");
				if(GUI.Button(new Rect(35,270,70,30), "D"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'d');
				}
				
				//Tripple
				GUI.Label(new Rect(130,313,200,22), "Tripple block");
				if(GUI.Button(new Rect(35,310,70,30), "T"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'t');
				}
				
				//Jump
				GUI.Label(new Rect(130,353,200,22), "Jump block");
				if(GUI.Button(new Rect(35,350,70,30), "J"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'j');
				}
				
				//Boost
				GUI.Label(new Rect(130,393,200,22), "Boost block");
				if(GUI.Button(new Rect(35,390,70,30), "B"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'b');
				}
				
				
				//Coin
				GUI.Label(new Rect(130,433,200,22), "Coin block");
				if(GUI.Button(new Rect(35,430,70,30), "C"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'c');
				}
				
				//Spawn
				GUI.Label(new Rect(130,473,200,22), "Spawn block");
				if(GUI.Button(new Rect(35,470,70,30), "S"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'s');
				}
				
				//Goal
				GUI.Label(new Rect(130,513,200,22), "Goal block");
				if(GUI.Button(new Rect(35,510,70,30), "G"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'g');
				}
				
				//Hole
				GUI.Label(new Rect(130,553,200,22), "Hole block");
				if(GUI.Button(new Rect(35,550,70,30), "H"))
				{
					blockSelectionScript.SendMessage("TransformBlock",'h');
				}

				// Coordinates are shown only for a single selection; SelectedCoordinates fills
				// them when a block is clicked.
				if(blockSelectionScript.selectedBlock)
				{
					//Position
					GUI.Label(new Rect(100,600,80,20), "Position");
					GUI.Label(new Rect(60,625,80,20), "x");
					GUI.Label(new Rect(120,625,80,20), "y");
					GUI.Label(new Rect(180,625,80,20), "z");
					textX = GUI.TextField(new Rect(40,650,50,20),textX,4);
					textY = GUI.TextField(new Rect(100,650,50,20),textY,4);
					textZ = GUI.TextField(new Rect(160,650,50,20),textZ,4);
				}
			}
			
			//Options box
			GUI.Box(new Rect(gameWidth/1.3f,10,200,195),"Options");
			
			//Save map function
			if(GUI.Button(new Rect(gameWidth/1.226f,40,100,30), "Save level"))
			{
				showLoadWindow = false;
				showSaveWindow = true;
			}

			//Load map function
			if(GUI.Button(new Rect(gameWidth/1.226f,80,100,30), "Load level"))
			{
				showSaveWindow = false;
				showLoadWindow = true;
			}
			
			//Restart
			if(GUI.Button(new Rect(gameWidth/1.226f,120,100,30), "Restart"))
			{
				Application.LoadLevel(StaticManager.editor);

			}

			//Return to menu and editormode off
			if(GUI.Button(new Rect(gameWidth/1.226f,160,100,30), "Main Menu"))
			{
				StaticManager.editorMode = false;
				Application.LoadLevel(StaticManager.menu);
			}


			//Save level check
			if(showSaveWindow)
			{
				//Save map box
				GUI.Box(new Rect(gameWidth/1.3f,215,200,145),"Save level");

				//Save label and input field
				GUI.Label(new Rect(gameWidth/1.26f,245,80,30), "Mapname");
				// The map name is at most 30 characters and has no extension; SetMap sets it to
				// the loaded file's name.
				textLevelname = GUI.TextField(new Rect(gameWidth/1.26f,265,150,25),textLevelname,30);

				if(GUI.Button(new Rect(gameWidth/1.265f,315,60,30), "Cancel"))
				{
					showSaveWindow = false;
				}
				//Save button, send mapname to save class
				if(GUI.Button(new Rect(gameWidth/1.13f,315,60,30), "Save"))
				{
					// Must come before MakeFile: ExportGeneratedLevel sends ImportLevelArray to
					// this object, handing over the layout that MakeFile then writes.
					blockSelectionScript.SendMessage("ExportGeneratedLevel");
					SendMessage("MakeFile",textLevelname);
				}
			}
			
			//Load level check
			if(showLoadWindow)
			{
				//Clears list and updates it everytime this function gets called
				//Will make sure custom saved maps get loaded
				customMapList.Clear();
				
				//TextgameObjects for each file found
				var dir = new DirectoryInfo("Assets/Levels/Editor/");
				FileInfo[] info = dir.GetFiles("*.txt");
				
				//Set count to 0
				int count = 0;
				
				//foreach to extract file that has ended with .txt
				foreach (FileInfo f in info) 
				{
					// List entries are drawn before the box so the box height can be set from the
					// number of files.
					if(GUI.Button(new Rect(gameWidth/1.284f,250+(35*count),180,30) ,f.Name))
					{
						SendMessage("LoadChoice",f.Name);
					}
					customMapList.Add(f.Name);
					count++;
				}
				
				//Box the holds the level maps and the cancel
				GUI.Box(new Rect(gameWidth/1.3f,215,200,90+(35*count)),"Load level");
				
				//Cancel load button
				if(GUI.Button(new Rect(gameWidth/1.225f,265+(35*count),100,30), "Cancel"))
				{
					showLoadWindow = false;
				}
			}
		}

	}

	//Used to set the mapname found in Save class
	void SetMap(string newValue)
	{
		textLevelname = newValue;
	}

	//Used to set the cordinates found in the BlockSelection class
	void SelectedCoordinates(Vector3 cord)
	{
		// ToString of a float may use the current culture's decimal separator.
		textX = cord.x.ToString();
		textY = cord.y.ToString();
		textZ = cord.z.ToString();
	}
}
