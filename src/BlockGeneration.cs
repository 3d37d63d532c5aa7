/*
 * Builds a five-column grid of tile objects under blockHolder and hands the resulting list to the
 * "Main Camera" object. GenerateMap fills a number of rows with the plain x tile. LoadFile follows
 * a different route: it destroys the current tiles, ReadFromFile splits a level text file into
 * tokens, and Spawn turns each token into the matching prefab. Both routes end in
 * ExportGeneratedContent, so blockList must be complete before that call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

//tile generation
public class BlockGeneration : MonoBehaviour {

	public GameObject blockHolder, 
	xBlock, 
	dBlock, 
	tBlock,
	jBlock,
	bBlock,
	cBlock,
	sBlock,
	gBlock,
	hBlock;
	
	/// <summary>
	/// Tracks every tile spawned since the last clear. It is created in Start, so the generating
	/// methods need Start to have run first.
	/// </summary>
	List<GameObject> blockList;
	
	/// <summary>
	/// Y coordinate used only by GenerateMap; Spawn places its tiles at y 0.
	/// </summary>
	float mapHeight;
	
	/// <summary>
	/// Tokens from the last file read, consumed five per row by Spawn.
	/// </summary>
	string[] levelHolder;
	
	GameObject cameraGO;
	
	/// <summary>
	/// Incremented once per tile by GenerateMap only; Spawn leaves it unchanged.
	/// </summary>
	int spawnCount;

	void Start () {
		blockList = new List<GameObject>();
		cameraGO = GameObject.Find("Main Camera");
	}
	
	//generate just the plane blocks
	void GenerateMap(int rows){
		
		// Clearing without Destroy drops tracking of earlier tiles but leaves them in the scene.
		blockList.Clear();
		
		for (int i = 0; i < rows; i++){
			for (int j = 0; j < 5; j++){
					
					// Column j maps to x = j - 2, centring the five columns on x = -2..2 (j = 0
					// gives -2, j = 4 gives 2). Row i sits at z = i.
					GameObject block = Instantiate(xBlock, new Vector3(1 * j - 2, mapHeight, 1 * i), Quaternion.identity) as GameObject;
					block.transform.parent = blockHolder.transform;
					// The name is the same letter a level file uses for this tile.
					block.name = "x";
					blockList.Add(block);
					spawnCount++;
			}
		}
		
		ExportGeneratedContent();
			
	}
	
	//deletes all generated level data
	void DeleteAllGeneratedBlocks(){
		
		for(int i = 0; i < blockList.Count; i++){
			Destroy(blockList[i]);
		}
		
		// Emptying the list after the Destroy calls keeps it from holding references to destroyed
		// objects.
		blockList.Clear();
		
	}
	
	void LoadFile(string f){
		
		// The order matters: old tiles go first, then levelHolder is filled, and only then can
		// Spawn read it.
		DeleteAllGeneratedBlocks();
		ReadFromFile(f);
		Spawn();

	}
	
	//Loads text file
	void ReadFromFile(string file){
		
		StreamReader theReader = new StreamReader(file);
		
		string text = "";
		
		// Turning CRLF into LF stops a '\r' from staying on the last token of each line, where it
		// would match no tile letter.
		text = theReader.ReadToEnd().Replace("\r\n", "\n");
		
		//splits string by tabs, new lines and spaces
		levelHolder = text.Split(new char[] { '\t', '\n', ' ' });
		
		//assign string content from textfile to line string
		text = theReader.ReadLine();
		theReader.Close();
		
	}

	void ExportGeneratedContent(){
		
		// SendMessage calls ImportGeneratedLevel on the camera object's components and passes the
		// list object itself, not a snapshot.
		cameraGO.SendMessage("ImportGeneratedLevel", blockList);
		
	}
	
	void ListCount(){
		Debug.Log(blockList.Count);
	}
	
	//Matches the letter of the loaded file to the tile set and instantiates the middle block in the tile specified - also assigns the correnct name to the block
	void Spawn(){
		
		// Tokens are read in order, so token k lands at row k / 5, column k % 5. For example,
		// token 7 becomes row 1, column 2, at position (0, 0, 1).
		int text_place = 0;
		
		//number of rows
		for (int i = 0; i < levelHolder.Length/5; i++){
			//number of columns
			for (int j = 0; j < 5; j++){
				// Rows run to Length / 5 with integer division, so 12 tokens give 2 rows and the
				// last two tokens are ignored. A token matching no case, such as an empty string
				// from two separators in a row, leaves that cell empty.
				switch(levelHolder[text_place]){
				case "x":
					
					GameObject xBlockTile = Instantiate(xBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					xBlockTile.transform.parent = blockHolder.transform;
					xBlockTile.name = "x";
					blockList.Add(xBlockTile);
					
					break;
				case "s":
					
					GameObject sBlockTile = Instantiate(sBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					sBlockTile.transform.parent = blockHolder.transform;
					sBlockTile.name = "s";
					blockList.Add(sBlockTile);
					
					break;
				case "g":
					
					GameObject gBlockTile = Instantiate(gBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					gBlockTile.transform.parent = blockHolder.transform;
					gBlockTile.name = "g";
					blockList.Add(gBlockTile);
					
					break;
				case "j":
					
					GameObject jBlockTile = Instantiate(jBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					jBlockTile.transform.parent = blockHolder.transform;
					jBlockTile.name = "j";
					blockList.Add(jBlockTile);
					
					break;
				case "b":
					
					GameObject bBlockTile = Instantiate(bBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					bBlockTile.transform.parent = blockHolder.transform;
					bBlockTile.name = "b";
					blockList.Add(bBlockTile);
					
					break;
				case "c":
					
					GameObject cBlockTile = Instantiate(cBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					cBlockTile.transform.parent = blockHolder.transform;
					cBlockTile.name = "c";
					blockList.Add(cBlockTile);
					
					break;
				case "d":
					
					GameObject dBlockTile = Instantiate(dBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					dBlockTile.transform.parent = blockHolder.transform;
					dBlockTile.name = "d";
					blockList.Add(dBlockTile);
					
					break;
				case "t":
					
					GameObject tBlockTile = Instantiate(tBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					tBlockTile.transform.parent = blockHolder.transform;
					tBlockTile.name = "t";
					blockList.Add(tBlockTile);
					break;
				case "h":
					
					GameObject hBlockTile = Instantiate(hBlock, new Vector3(1 * j - 2, 0, 1 * i), Quaternion.identity) as GameObject;
					hBlockTile.transform.parent = blockHolder.transform;
					hBlockTile.name = "h";
					blockList.Add(hBlockTile);
					
					break;
			}
			// The index advances for every cell, matched or not, so the grid positions stay
			// aligned with the file.
			text_place++;
			}
		}
		
		// Export runs once, after all rows, so the camera receives the full set.
		ExportGeneratedContent();
	}
}
