using UnityEngine;
using System.Collections.Generic;
using System;

public class BlockSelection : MonoBehaviour {

	
	//The master - GameObject that has controll of the Generatted and the GUI
	GameObject master;

	//The parent that holds all the generated blocks
	public GameObject blockHolder;

	//The previus selected block, used to remove its highlight
	public GameObject previousBlock;

	//Currently selected block
	public GameObject selectedBlock;
	
	//The levelblocks ID in the Leveholders Array

	int selectedBlockID;

	//A list for the multiselect option
	public List<GameObject> multiSelect;

	//Vector3 for the multi block select
	public List<Vector3> multiVector;

	//ID for Blocks selected in multilist
	public List<int> multiBlockId;

	//Bool if multi block is in use
	public bool multiInUse;

	//Block Prefabs
	public GameObject xBlock;
	public GameObject dBlock;
	public GameObject tBlock;
	public GameObject jBlock;
	public GameObject bBlock;
	public GameObject cBlock;
	public GameObject sBlock;
	public GameObject gBlock;
	public GameObject hBlock;

	//The currently showing Blocks
	public List <GameObject> levelHolder;

	//Temporarly holds a Block
	GameObject tempGO;

	// Use this for initialization
	void Start () 
	{
		//multicontaineinit
		multiSelect = new List<GameObject>();
		multiVector = new List<Vector3>();
		//The Game Object that has control over the Generator and GUI
		master = GameObject.Find("Master");
	}

	// Update is called once per frame - For mouse events, selecting and deselecting
	void Update () 
	{
		//If message box is not showing
		if(!StaticManager.msgShowing)
		{
			//If Mouse button 0 is down and control is held down
			if(Input.GetMouseButtonDown(0) && Input.GetKey(KeyCode.LeftControl))
			{
				//Create a ray that converts from the mouseposition
				Ray mouseToWorldVector = Camera.main.ScreenPointToRay (Input.mousePosition);

				//Temp hold something hit by the ray
				RaycastHit hit;

				//If a block gets hit by the ray and Game oject is not null
				if(Physics.Raycast(mouseToWorldVector,out hit) && hit.collider != null && levelHolder.Contains(hit.collider.gameObject))
				{
					// A block already in the multi-selection is ignored, so multiBlockId and
					// multiSelect stay the same length and in the same order; TransformBlock pairs
					// them by index.
					if(!multiSelect.Contains(hit.collider.gameObject))
					{
						for(int i = 0; i < levelHolder.Count; i++)
						{
							if(hit.collider.gameObject == levelHolder[i].gameObject)
							{
								// The index is recorded before the object is added, so
								// multiBlockId[k] is always the levelHolder slot of
								// multiSelect[k].
								multiBlockId.Add(i);
							}
						}
						// Starting a multi-selection drops any single selection, so
						// TransformBlock's single-block branch cannot take precedence over the
						// group.
						DeselectBlock();
						multiInUse = true;
						hit.collider.SendMessage("HaloSwitchOn");
						multiSelect.Add(hit.collider.gameObject);
					}
				}
			}
			else if(Input.GetMouseButtonDown (0))
			{
				//Create a ray that converts from the mouseposition
				Ray mouseToWorldVector = Camera.main.ScreenPointToRay (Input.mousePosition);
				
				//Temp hold something hit by the ray
				RaycastHit hit;
				
				//If a block gets hit by the ray and Game oject is not null
				if(Physics.Raycast(mouseToWorldVector,out hit) && hit.collider != null && levelHolder.Contains(hit.collider.gameObject))
				{
					// Only blocks in levelHolder are picked, so selectedBlockID is always the slot of
					// the block clicked.
					for(int i = 0; i < levelHolder.Count; i++)
					{
						if(hit.collider.gameObject == levelHolder[i].gameObject)
						{
							selectedBlockID = i;
						}
					}
					
					// A plain click ends any multi-selection before the new single selection is
					// made.
					DeselectBlockMulti();

					//If selectedBlock variable is not null
					if(selectedBlock != null)
					{
						//Saves it for the previus selected block variable
						previousBlock = selectedBlock;
					}
					//Sets selectedBlock to the Game Object hit by the ray
					selectedBlock = hit.collider.gameObject;
					
					master.SendMessage("SelectedCoordinates", new Vector3(
						hit.collider.transform.position.x,
						hit.collider.transform.position.y,
						hit.collider.transform.position.z));


				}
				// Runs even when the ray hits nothing, so the old highlight is switched off and
				// the current one is switched on again.
				ToggleHalos();
			}

		}
	}
	
	void ImportGeneratedLevel(List <GameObject> level)
	{
		// Keeps a reference to the generator's list, not a copy, so adds and removes here change
		// that same list.
		levelHolder = level;
	}

	void DestroyWholeLevel()
	{
		//For the whole size of levelHolder
		for(int i = 0; i < levelHolder.Count; i++)
		{
			Destroy (levelHolder[i]);
		}
		//Clears the list
		levelHolder.Clear();
	}

	void ExportGeneratedLevel()
	{
		// One entry per block in list order; a destroyed slot is written as "x" so the exported
		// array always matches the block count.
		string[] mapTemp = new string [levelHolder.Count];
		for(int i = 0; i < levelHolder.Count; i++)
		{
			if(levelHolder[i] != null)
			{
				mapTemp[i] = levelHolder[i].name;
			}
			else
			{
				mapTemp[i] = "x";
			}
		}
		master.SendMessage("ImportLevelArray", mapTemp);
	}

	/// <summary>
	/// Only 1, 10 and 100 are acted on; any other number adds nothing.
	/// </summary>
	void AddRows(int number)
	{
		if(number == 1)
		{
			AddTemplate();
		}
		else if(number == 10)
		{
			for(int i = 0; i < 10; i++)
			{
				AddTemplate();
			}
		}
		else if(number == 100)
		{
			for(int i = 0; i < 100; i++)
			{
				AddTemplate();
			}
		}
	}

	void AddTemplate()
	{
		//Tempgo is an x block named x for a new row
		GameObject tempGO = xBlock;
		// This renames the prefab asset itself, so every later clone of xBlock starts with the
		// name "x".
		tempGO.name = "x";
		//Creates new cordinates from x 
		Vector3 tempVector;
		// The new row starts one unit further in z than the last block, and its x values begin 4
		// below that block's x. With the last block at x=4, z=9, the row gets x=0..4 at z=10.
		float tempX = levelHolder[levelHolder.Count - 1].transform.position.x - 5;
		float tempY = levelHolder[levelHolder.Count - 1].transform.position.y;
		float tempZ = levelHolder[levelHolder.Count - 1].transform.position.z + 1;

		// Five blocks per row; DelRows and DelTemplate rely on this width.
		for(int i = 0; i < 5; i++)
		{
			tempX++;
			tempVector = new Vector3(tempX,tempY,tempZ);
			//Generates the new blocks and adds them to a array that holds them all, its count is the limit for the array
			
			tempGO = Instantiate(tempGO,tempVector,Quaternion.identity) as GameObject;
			// Later iterations clone the block made in the previous one, so every block in the row
			// copies the same source.
			tempGO.transform.parent = blockHolder.transform;

			//Renames the game object
			tempGO.name = tempGO.name.Replace("(Clone)", string.Empty);
			
			//Adds the gameobject to the levelHolder
			levelHolder.Add (tempGO);
		}
	}

	/// <summary>
	/// Counts are in blocks: 1, 10 and 100 rows remove 5, 50 and 500 blocks. Any other number
	/// removes nothing.
	/// </summary>
	void DelRows(int number)
	{
		//One row == 5 Blocks
		if(number == 1)
		{
			for(int i = 0; i < 5; i++)
			{
				DelTemplate();
			}
		}
		else if(number == 10)
		{
			for(int i = 0; i < 50; i++)
			{
				DelTemplate();
			}
		}
		else if(number == 100)
		{
			for(int i = 0; i < 500; i++)
			{
				DelTemplate();
			}
		}
	}

	/// <summary>
	/// Does nothing when only five blocks (one row) remain, so the level is never empty.
	/// </summary>
	void DelTemplate()
	{
		//always keep one row of blocks
		if(levelHolder.Count > 5)
		{
			//Brute force count in case the last block was in array
			if(multiSelect.Contains(levelHolder[levelHolder.Count-1]))
			{
				// The id is removed first because the IndexOf lookup needs the object still in
				// multiSelect; both lists lose the same index.
				multiBlockId.RemoveAt(multiSelect.IndexOf(levelHolder[levelHolder.Count-1]));
				multiSelect.RemoveAt(multiSelect.IndexOf(levelHolder[levelHolder.Count-1]));
				if(multiSelect.Count == 0)
				{
					multiInUse = false;
				}
			}
			//Remove last block
			Destroy (levelHolder[levelHolder.Count-1]);
			//Delete last block from array
			levelHolder.RemoveAt (levelHolder.Count-1);
		}
	}

	void DeselectBlock()
	{
		if(selectedBlock != null)
		{
			selectedBlock.SendMessage("HaloSwitchOff");
		}
		// Clearing previousBlock too keeps the next ToggleHalos from switching off a block that is
		// no longer tracked.
		previousBlock = null;
		selectedBlock = null;
	}

	void DeselectBlockMulti()
	{
		if(multiSelect.Count > 0)
		{
			for(int i = 0; i < multiSelect.Count; i++)
			{
				multiSelect[i].SendMessage("HaloSwitchOff");
			}
		}
		multiBlockId.Clear();
		multiSelect.Clear();
		multiInUse = false;
	}
		
	/// <summary>
	/// Characters not in the switch leave tempGO as it was from the previous call, so the last used
	/// type is placed again.
	/// </summary>
	void TransformBlock(char pick)
	{
		//Transforms the current chosen block to the picked block type
		switch(pick)
		{
		case 'x':
			tempGO = xBlock;
			// Each case renames the prefab, so clones carry the one-letter type name that
			// ExportGeneratedLevel writes out.
			tempGO.name = "x";
			break;
		case 'd':
			tempGO = dBlock;
			tempGO.name = "d";
			break;
		case 't':
			tempGO = tBlock;
			tempGO.name = "t";
			break;
		case 'j':
			tempGO = jBlock;
			tempGO.name = "j";
			break;
		case 'b':
			tempGO = bBlock;
			tempGO.name = "b";
			break;
		case 'c':
			tempGO = cBlock;
			tempGO.name = "c";
			break;
		case 's':
			tempGO = sBlock;
			tempGO.name = "s";
			break;
		case 'g':
			tempGO = gBlock;
			tempGO.name = "g";
			break;
		case 'h':
			tempGO = hBlock;
			tempGO.name = "h";
			break;
		default :
			break;
		}
		// A single selection wins over a multi-selection; the multi branch runs only when no
		// single block is selected.
		if(selectedBlock)
		{
			Vector3 tempVector = selectedBlock.transform.position;
			//Generates the new blocks and adds them to a array that holds them all, its count is the limit for the array
			tempGO = Instantiate(tempGO,tempVector,Quaternion.identity) as GameObject;
			tempGO.transform.parent = blockHolder.transform;
			//Renames the game object
			tempGO.name = tempGO.name.Replace("(Clone)", string.Empty);
			//Adds the gameobject to the levelHolder
			levelHolder[selectedBlockID] = tempGO;
			Destroy(selectedBlock);
		}
		else if(multiInUse)
		{
			// From the second iteration on, tempGO is the block made in the previous iteration and
			// is cloned in its place.
			for(int i =0; i < multiSelect.Count; i++)
			{	
				// multiVector is filled in step with i, so multiVector[i] is this block's
				// position; it is cleared afterwards.
				multiVector.Add(multiSelect[i].transform.position);

				//Generates the new blocks and adds them to a array that holds them all, its count is the limit for the array
				tempGO = Instantiate(tempGO,multiVector[i],Quaternion.identity) as GameObject;
				tempGO.transform.parent = blockHolder.transform;
				
				//Renames the game object
				tempGO.name = tempGO.name.Replace("(Clone)", string.Empty);
				
				//Adds the gameobject to the levelHolder
				levelHolder[multiBlockId[i]] = tempGO;
				Destroy(multiSelect[i]);
			}
			// After conversion the selection is dropped, because the selected objects have been
			// destroyed.
			multiInUse = false;
			multiBlockId.Clear();
			multiVector.Clear();
			multiSelect.Clear();
		}
	}

	void ToggleHalos()
	{
		if(previousBlock != null)
		{
			previousBlock.SendMessage("HaloSwitchOff");
		}
		if(selectedBlock != null)
		{
			selectedBlock.SendMessage("HaloSwitchOn");
		}
	}
}
