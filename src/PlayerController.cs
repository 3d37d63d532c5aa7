using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool movementEnabled;
	
	public float speed = 10.0f;
	public float boost = 1.0f;
	
	float velocity;
	public float smooth = 1.0f;
	
	float currentPos;
	
	bool controll;
	GameObject audioController;
	
	bool oneClickLeft, oneClickRight;
	
	bool boostOn;
	
	float startTime;
	float boostTime = 2.5f;
	float boostTimer;
	
	
	//timer startups
	void Start(){
		
		audioController = GameObject.Find("AudioController");
		
		startTime = Time.time;
	}

	/// <summary>
	/// Runs only after the level has started; while stopped, any pending boost is dropped.
	/// </summary>
	void Update () {
		
		//check if all assets are loaded and game is started
		//in boostTimer the boost multiplier is set
		if (StaticManager.levelStart){
			
			if (movementEnabled){
				if (boostOn){
					BoostTimer();
				}
				
				PlayerVelocity();
				
				Controlls();
				MovePlayer();
				
				Animations();			
			}
			
			else{
				boostOn = false;
				Boost(1);
			}
			
		}
		
	}
	
	//applies velocity to player
	void PlayerVelocity(){
		
		if(movementEnabled){
			velocity = Time.deltaTime * speed * boost;
			transform.Translate(0, 0, velocity);
		}
		
	}
	
	//stops player once the level is finsihed by disabling the movementEnabled
	void StopPlayer(){
		// This toggles rather than sets, so the pause menu calls it once to stop and once again to
		// resume.
		movementEnabled = !movementEnabled;
		
		//turns off boost in order to reset boost timer if the play button is pressed after deaht or the end is reached
		boostOn = false;
	}
	
	void StartBoost(){
		startTime = Time.time;
		boostOn = true;
	}
	
	
	void BoostTimer(){
		
		// Negative while inside the window, e.g. started at 10 s and now at 11 s gives -1.5, so
		// boost stays at 1.5.
		boostTimer = Time.time - (startTime + boostTime);
		
		if (boostTimer < 0){
			Boost(1.5f);
		}
		
		else{
			boostOn = false;
			Boost (1);
		}
		
	}
	
	//speed bost multiplier
	void Boost(float b){
		boost = b;
	}
	
	//Position of current player
	void MovePlayer(){
			
			Vector3 toPosition = transform.position;
			Vector3 newPos = new Vector3(currentPos, transform.position.y,transform.position.z);
			// Covering half the gap each frame gives a quick but smooth lane change.
			transform.position = Vector3.Lerp(toPosition, newPos, .5f);
			
	}
	
	//when user presses key an animation is played
	void Animations(){
		
		if (oneClickLeft){
			GetComponent<Animation>().Play("left");
		}
		
		else if (oneClickRight){
			GetComponent<Animation>().Play("right");
		}
		
		else{
			GetComponent<Animation>().Play("hover");
		}
		
	}
				
	//controlls for the player
	//also works with sound
	void Controlls(){
		
		oneClickLeft = false;
		oneClickRight = false;
		
		if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)){
			
			if(!oneClickLeft){
				// Lanes run from -2 to 2, five in all; pushing past an edge plays a bump instead
				// of moving.
				if (currentPos != -2){
					currentPos -= 1;
				}else{
					audioController.SendMessage("BumpSFX");
				}
				audioController.SendMessage("TurnLeftSFX");
				oneClickLeft = true;
			}
			
		}
		
		else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)){
			
			if(!oneClickRight){
				if (currentPos != 2){
					currentPos += 1;
				}else{
					audioController.SendMessage("BumpSFX");
				}
				audioController.SendMessage("TurnRightSFX");
				oneClickRight = true;
			}
			
		}
		
		if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.A)){
			
			oneClickLeft = false;
		}
		
		else if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.D)){
			
			oneClickRight = false;
		}
		
	}
	
}
