using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Shows the Close/Delete/Load/Test window for the level file picked in a GUIMaster list.
/// </summary>
public class LoadAFile : MonoBehaviour {

	GameObject generator;
	GameObject cameraGO;
	GameObject master;

	//Bool to show load message window
	bool showLoadWindows = false;

	//Current filename
	String fileName;


	// Use this for initialization
	void Start () 
	{
		master = GameObject.Find("Master");
		cameraGO = GameObject.Find("Main Camera");
		generator = GameObject.Find("Generator");
	}
	
	// Draws the load message window
	void OnGUI () 
	{
		// While this window is open, StaticManager.msgShowing blocks block picking and the start
		// menu; each button that closes the window clears it.
		if(showLoadWindows)
		{
			//Set message box to showing
			StaticManager.msgShowing = true;

			//GUI window - Delete/close/Load/Test(test play the level)
			GUI.Box(new Rect(Screen.width/2-135,Screen.height/2-200,270,200), "Message");
			GUI.Label(new Rect(Screen.width/2 - 80, Screen.height/3 - 20, 200, 60),"Mapname: \n" + fileName);

			if(GUI.Button(new Rect(Screen.width/2 - 125, Screen.height/3 + 80, 50,30), "Close"))
			{
				//Close message and set showing to false
				showLoadWindows = false;
				StaticManager.msgShowing = false;
			}

			if(GUI.Button(new Rect(Screen.width/2 - 60, Screen.height/3 + 80, 50,30), "Delete"))
			{
				//Delete file, close message set showing to false
				File.Delete("Assets/Levels/Editor/"+ fileName);
				showLoadWindows = false;
				StaticManager.msgShowing = false;
			}

			if(GUI.Button(new Rect(Screen.width/2 + 10, Screen.height/3 + 80, 50,30), "Load"))
			{
				//Sets mapname in save class
				master.SendMessage("SetMap",fileName.Replace(".txt",String.Empty));
				//Destroys currently shown level
				cameraGO.SendMessage("DestroyWholeLevel");
				//Loads new mapname
				generator.SendMessage("LoadFile","Assets/Levels/Editor/"+ fileName);
				//Closes message
				showLoadWindows = false;
				//Sends to master that generation is complete to show new layout of box
				master.SendMessage("GeneratedOver");
				//Sets showing to false
				StaticManager.msgShowing = false;
			}

			if(GUI.Button(new Rect(Screen.width/2 + 75, Screen.height/3 + 80, 50,30), "Test"))
			{
				//For testing
				StaticManager.mapName = "Assets/Levels/Editor/" + fileName;
				// Leaves the editor scene with msgShowing still true; the game scene uses
				// StaticManager.mapName to choose the level.
				Application.LoadLevel(StaticManager.game);
			}


			
		}


	}

	//Recieves the filename from the GUIMaster
	void LoadChoice(string file)
	{
		//Bool for showing message
		showLoadWindows = true;
		//Set fileName, used everytime something is pressed
		fileName = file;
	}
}
