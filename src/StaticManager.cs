using UnityEngine;

/// <summary>
/// Holds values shared across scene loads, since statics outlive Application.LoadLevel.
/// </summary>
public class StaticManager : MonoBehaviour {
	
	//default map is map one
	public static string mapName = "Assets/Levels/levelOne.txt";
	
	//default max level unlocked
	public static int maxUnlockedLevel = 1;
	
	//sets default player settings
	public static string gender = "Male";
	
	public static bool levelStart;
	
	public static bool cameraZoomReady;
	
	//used for level pack pagination
	public static int maxCustomMapCount = 12;
	
	public static float lpCounter;
	
	public static int playerPick;
	public static bool disableIM;
	public static bool msgShowing;
	
	//indicates which level is loaded
	public static int menu = 1,
	game = 2,
	editor = 3;
	
	public static bool editorMode;
	
	public static int splash;

}
