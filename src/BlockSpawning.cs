/*
 * Builds the level at scene start from a text map whose path is in StaticManager.mapName. The file
 * is read whole and split into tokens, and the tokens are laid out row by row, five to a row. Each
 * letter clones its block prefab and puts it under a matching holder object. Every fifth row may
 * also get a randomly chosen street prefab under streetHolder. Start must call ReadFromFile before
 * Spawn, because Spawn walks the levelHolder array that the read fills.
 */
using UnityEngine;

public class BlockSpawning : MonoBehaviour {

    /// <summary>
    /// Parent objects that group spawned blocks by kind; each case in Spawn attaches its clone to
    /// one of these.
    /// </summary>
    public GameObject xBlocksHolder, jBlocksHolder, bBlocksHolder, cBlocksHolder,dBlocksHolder,tBlocksHolder,hBlocksHolder,sBlockskHolder,gBlockskHolder;
    /// <summary>
    /// Prefabs cloned for the map letters x, s, g, j, b, c, d, t and h, in that order.
    /// </summary>
    public GameObject xBlock, spawnBlock, goalBlock, jumpBlock, boostBlock,coinBlock, doubleBlock,trippleBlock,holeBlock;
    /// <summary>
    /// streetA to streetE are the prefabs Spawn picks from at random, all parented to streetHolder.
    /// </summary>
    public GameObject streetHolder,streetA,streetB,streetC,streetD,streetE;
    /// <summary>
    /// One entry per token of the map file, in file order; filled by ReadFromFile.
    /// </summary>
    string[] levelHolder;
    WWW www;
    string map;

	// Use this for initialization
	void Start ()
    {
        map = StaticManager.mapName;	
        ReadFromFile(map);
        // Five lanes and a height of -10: lanes sit at x = -2 to 2, and every block is placed at y
        // = -10.
        Spawn(5,-10);
	}

    void ReadFromFile(string file)
    {
        System.IO.StreamReader reader = new System.IO.StreamReader(file);
        string text = System.String.Empty;

        // Windows line ends become plain newlines, so no token keeps a trailing carriage return
        // that would match no case in Spawn.
        text = reader.ReadToEnd().Replace("\r\n", "\n");                                                          
        char[] delimiters = new char[] { '\t', '\n', ' ' };
        // Tokens may be separated by tabs, spaces or newlines. Two delimiters in a row, or one at
        // the end of the file, give an empty token, which still takes a lane slot in Spawn but
        // spawns nothing.
        levelHolder = text.Split(delimiters);
        text = reader.ReadLine();
        reader.Close();
    }

    void Spawn(int lanes, float mapHeight)
    {
        int lvlCounter = 0;
        int counter = 0;

        // The row count is the token count divided by lanes with integer division, so tokens past
        // the last full row are never read; for example, 23 tokens give 4 rows and the last 3 are
        // skipped. z is the row and becomes the world z position.
        for (int z = 0; z < levelHolder.Length/lanes; z++)
        {
            // i is the lane and x = i - 2, so lane 0 sits at x = -2 and lane 4 at x = 2.
            for (int i = 0; i < lanes; i++)
            {
                // lvlCounter walks levelHolder straight through and equals z * lanes + i. Unknown
                // letters and empty tokens match no case and leave a gap.
                switch (levelHolder[lvlCounter])
                {
                    case "x":
                        GameObject xB = Instantiate(xBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        xB.transform.parent = xBlocksHolder.transform;
                        // The name carries the token index, so a block in the scene can be traced
                        // back to its place in the file.
                        xB.name = "Block: " + lvlCounter.ToString();
                        break;
                    case "s":
                        GameObject sBlock = Instantiate(spawnBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        sBlock.transform.parent = sBlockskHolder.transform;
                        sBlock.name = "SpawnBlock: " + lvlCounter.ToString();
                        break;
                    case "g":
                        GameObject gBlock = Instantiate(goalBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        gBlock.transform.parent = gBlockskHolder.transform;
                        gBlock.name = "GoalBlock: " + lvlCounter.ToString();
                        break;
                    case "j":
                        GameObject jBlock = Instantiate(jumpBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        jBlock.transform.parent = jBlocksHolder.transform;
                        jBlock.name = "JumpBlock : " + lvlCounter.ToString();
                        break;
                    case "b":
                        GameObject bBlock = Instantiate(boostBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        bBlock.transform.parent = bBlocksHolder.transform;
                        bBlock.name = "BoostBlock : " + lvlCounter.ToString();
                        break;
                    case "c":
                        GameObject cBlock = Instantiate(coinBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        cBlock.transform.parent = cBlocksHolder.transform;
                        cBlock.name = "CoinBlock : " + lvlCounter.ToString();
                        break;
                    case "d":
                        GameObject dBlock = Instantiate(doubleBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        dBlock.transform.parent = dBlocksHolder.transform;
                        dBlock.name = "DoubleBlock : " + lvlCounter.ToString();
                        break;
                    case "t":
                        GameObject tBlock = Instantiate(trippleBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        tBlock.transform.parent = tBlocksHolder.transform;
                        tBlock.name = "TrippleBlock : " + lvlCounter.ToString();
                        break;
                    case "h":
                        GameObject hblock = Instantiate(holeBlock, new Vector3(1 * i - 2, mapHeight, 1 * z), Quaternion.identity) as GameObject;
                        hblock.transform.parent = hBlocksHolder.transform;
                        hblock.name = "HoleBlock : " + lvlCounter.ToString();
                        break;
                }
                lvlCounter++;
            }
            // counter rises in step with z, so this runs on rows 0, 5, 10 and so on.
            if(counter%5 == 0)
            {
                // Random.Range with ints excludes the upper bound, giving 1 to 20. The stacked
                // empty cases share the next body: 1–6 give streetA, 7–12 streetB and 13–18
                // streetC (30% each), while 19 gives streetD and 20 streetE (5% each).
                int holder = Random.Range(1,21);
                switch (holder)
                {
                    case 1:
                        
                    case 2:
                        
                    case 3:
                        
                    case 4:
                        
                    case 5:
                        
                    case 6:
                        // Streets sit at x = 0 and y = 0 and line up with the row only in z.
                        GameObject street1 = Instantiate(streetA, new Vector3(0, 0, 1 * z), Quaternion.identity) as GameObject;
                        street1.transform.parent = streetHolder.transform;
                        break;
                    case 7:
                        
                    case 8:
                        
                    case 9:
                        
                    case 10:
                        
                    case 11:
                        
                    case 12:
                        GameObject street2 = Instantiate(streetB, new Vector3(0, 0, 1 * z), Quaternion.identity) as GameObject;
                        street2.transform.parent = streetHolder.transform;
                        break;
                    case 13:
                        
                    case 14:
                        
                    case 15:
                        
                    case 16:
                        
                    case 17:
                        
                    case 18:
                        GameObject street3 = Instantiate(streetC, new Vector3(0, 0, 1 * z), Quaternion.identity) as GameObject;
                        street3.transform.parent = streetHolder.transform;
                        break;
                    case 19:
                        GameObject street4 = Instantiate(streetD, new Vector3(0, 0, 1 * z), Quaternion.identity) as GameObject;
                        street4.transform.parent = streetHolder.transform;
                        break;
                    case 20 :
                        GameObject street5 = Instantiate(streetE, new Vector3(0, 0, 1 * z), Quaternion.identity) as GameObject;
                        street5.transform.parent = streetHolder.transform;
                        break;
                }
            }
            counter++;

        }
    }

}
