using UnityEngine;
using System.IO;

public class SaveToFile : MonoBehaviour {
	
    //this holds all information about the tiles 
	private string[] levelHolderString;
     //stores path to the new level file 
	private string path;
     //used as a tab size and file size check parameter
	private int lineCount;
     //triggers a confirmation message on a successful save
	private bool saveCompWin;
     //used to limit custom maps to less than the maximum count
	private bool maxCustomMap;
     //triggers overwrite messages 
	private bool overwrite;


    /**
    * Saves all information about the tiles into a level file in the custom map folder.
    * 
    * Each tile entry is written tab separated, five values per line.
    * If the maximum number of custom maps is reached or the file already exists,
    * the matching message is shown instead.
    * 
    * @param filename - The file name the user input in the menu
    */
	private void MakeFile(string filename) {

		DirectoryInfo d = new DirectoryInfo ("Assets/Levels/Editor/");
		
		FileInfo[] levelFiles = d.GetFiles("*.txt");
		
		int fileCount = 0;
		
		foreach (FileInfo file in levelFiles) {
			fileCount++;
		}
		
		// The overwrite path also passes through this check, so replacing a file in a folder
		// already at the limit shows the full-folder message after the old file is gone.
		if (fileCount < StaticManager.maxCustomMapCount) {

			path = "Assets/Levels/Editor/" + filename + ".txt";
			lineCount = 1;

			if (!File.Exists (path)) {
				// The file does not exist, we should create it here.
				for (int entry = 0; entry < levelHolderString.Length / 5; entry++) {
					// lineCount runs 1..N across all entries, so every fifth value ends with a
					// newline and the others with a tab; a trailing remainder under five values is
					// never written.
					for (int value = 0; value < 5; value++) {

						if (lineCount % 5 == 0) {
							// Each value is appended with a separate file write, so a failure
							// partway leaves a partial file that later saves will treat as
							// existing.
							File.AppendAllText (path, levelHolderString [lineCount - 1] + "\n");
						} else {
							File.AppendAllText (path, levelHolderString [lineCount - 1] + "\t");
						}

						lineCount++;
					}
				}
				saveCompWin = true;
				// End File Creation
			} else {
				// The file exists, ask to overwrite.
				overwrite = true;
			}
		}
		else {
			maxCustomMap = true;
		}
	}
	
	
    /**
     * Unity function call.
     * 
     * All Messages confrim saves, throw errors are defined in the function. 
     * 
     */
	void OnGUI() {
		
		if (saveCompWin) {
			
			// msgShowing stays true while any of the three messages is open and is cleared only by
			// that message's button.
			StaticManager.msgShowing = true;				
			GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 200, 250f, 200f), "Message");
			GUI.Label (new Rect (Screen.width/2 - 40, Screen.height/3 + 10, 100f, 30f), "Save Complete");
			
			if (GUI.Button(new Rect(Screen.width/2 - 45, Screen.height/3 + 80, 100f, 30f), "Close")) {					
				saveCompWin = false;
				StaticManager.msgShowing = false;					
			}
		}
		
		if (maxCustomMap) {
			
			StaticManager.msgShowing = true;								
			GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 200, 250f, 200f), "Message");
			GUI.Label (new Rect (Screen.width / 2 - 110, (Screen.height / 3.5f) + 10, 230f, 100f), "The number of custom maps have exceeded the maximum limit.\n\nPlease delete a map before you save the current one.");

			if (GUI.Button(new Rect(Screen.width/2 - 45, Screen.height/3 + 80, 100f, 30f), "Close")) {					
				maxCustomMap = false;	
				StaticManager.msgShowing = false;					
			}	
		}
		
		if (overwrite) {
			
			StaticManager.msgShowing = true;								
			GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height / 2 - 200, 250f, 200f), "Message");
			GUI.Label (new Rect (Screen.width / 2 - 110, (Screen.height / 3.3f) + 10, 230f, 100f), "There already exist a file with that name.\n\nDo you wish to overwrite the file?");
			
			if (GUI.Button(new Rect(Screen.width/2 - 95, Screen.height/3 + 80, 80f, 30f), "Close")) {					
				overwrite = false;	
				StaticManager.msgShowing = false;					
			}
			
			if (GUI.Button(new Rect(Screen.width/2 + 15, Screen.height/3 + 80, 80f, 30f), "Overwrite")) {
				
				// The old file is deleted first so MakeFile sees no existing file and writes fresh
				// instead of raising the overwrite prompt again.
				File.Delete (path);
				// MakeFile adds the folder and extension itself, so both are stripped from path to
				// get back the bare name.
				string pathString = path.Replace("Assets/Levels/Editor/", string.Empty);
				pathString = pathString.Replace(".txt", string.Empty);
				MakeFile(pathString);
                overwrite = false;	
				StaticManager.msgShowing = false;					
			}
		}
		
	}

    /**
     * Stores the given tile information so it can be saved to a file.
     *        
     * @param import - This 1D array that stores all the information about the map 
     */
    private void ImportLevelArray(string[] import) {
        // The array is kept by reference, not copied; MakeFile reads it at save time.
        this.levelHolderString = import;
    }
	
	
}
