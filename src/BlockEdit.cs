using UnityEngine;

//individual tile edit script checks for use of editing mode
public class BlockEdit : MonoBehaviour {

	public bool InUse;
	Component halo;
	
	void Start () {
		// The halo is reached through reflection by name because it has no public typed component
		// API.
		halo = this.GetComponent("Halo");
		// The highlight starts off and turns on only when the editor sends HaloSwitchOn.
		halo.GetType().GetProperty("enabled").SetValue(halo, false, null);
	}
	
	//enables or disabled editing for tile
	void ToggleUse(){
		
		InUse = !InUse;
		
	}
	
	public bool CheckUse(){
		
		return InUse;
		
	}
	
	//editing mode tile highlighter
	void HaloSwitchOn(){
		halo.GetType().GetProperty("enabled").SetValue(halo, true, null);
	}
	
	void HaloSwitchOff(){
		halo.GetType().GetProperty("enabled").SetValue(halo, false, null);
	}
	
}
