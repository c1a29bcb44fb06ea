/*
 * Runs a level-select camera that swipes between preset stops and loads the gameplay scene when
 * the level at the current stop is tapped. Each frame, Update reads a swipe and checks the back
 * and home GUI textures. It then eases the camera toward place[index], raycasts a tap against
 * named colliders and refreshes the lock icon. index is shared by Swipe, the raycast switch and
 * lockStatusFn. Hitting "options" disables this camera and shows the OptionScreen textures, and
 * the back texture reverses that.
 */
using UnityEngine;

public class cameraTwin: MonoBehaviour
{
	/// <summary>
	/// Current stop, kept in 0..9 by Swipe; it selects place[index] and the one lvl_ collider that
	/// accepts a tap.
	/// </summary>
	int index;
	public float FadeTime = 2f;
	public Transform[] place;
	public Material[] levels;
	public float speed;
	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	public GUITexture locked;
	public GUITexture _lock;
	float FadeMax;
	GameObject buttoncam;
	int lockNumber;
	GameObject optionScreen;
	GUITexture[] allChildren;
	
	float screenWidth;
	float screenHeight;
	public GUITexture back;
	public GUITexture home;
	
	
	
	string lockStatus;

	/// <summary>
	/// Only indexes 0 to 2 have a case; for index 3 to 9, lockStatus keeps the value it last held.
	/// </summary>
	void lockStatusFn(){
		switch (index) {
		case 0:
			lockStatus="unlocked";
			break;
		case 1 :
			lockStatus="locked";
			break;
		case 2 :
			lockStatus="locked";
			break;

		}
		lockStat();
	}

	void lockStat()
	{
		if(lockStatus=="unlocked")
		{
			_lock.enabled=false;
		}
		else
		{
		  _lock.enabled=true;
		Debug.Log(_lock.enabled +"true or false");
		}
	}


			void Start () {
					optionScreen= GameObject.Find ("OptionScreen");
							screenHeight=	optionScreen.guiTexture.pixelInset.height ;

				screenWidth=	optionScreen.guiTexture.pixelInset.width ;
				// GetComponentsInChildren also returns OptionScreen's own GUITexture, so the whole
				// option screen starts hidden.
				allChildren = optionScreen.GetComponentsInChildren<GUITexture>(); 

		foreach (GUITexture child in allChildren) { 

			child.enabled=false;
			
		} 

		locked.enabled=false;
		
		FadeMax = FadeTime;
		index = 0;
		// Overwrites any speed set in the inspector.
		speed = 5;
		locked.enabled=false;
			}
	
	// Update is called once per frame
	void Update () {
	  // Swipe runs first, so a drag released over a level collider changes index before the switch
	  // below compares it.
	  Swipe();


		if (Input.GetKeyUp(KeyCode.Mouse0))
						{
						Mouseclicked(Input.mousePosition);
						}


		// Lerp moves a fraction speed*deltaTime of the remaining distance: with speed 5 at 0.02 s
		// per frame, that is 10% per frame, so the camera slows as it nears the stop.
		transform.position = Vector3.Lerp (transform.position, (place[index].position), speed * Time.deltaTime);


		if(Input.GetMouseButtonUp(0))
		{
			RaycastHit hitLevel;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray,out hitLevel))
			{
				switch (hitLevel.collider.name)
				{

				case "lvl_1":

					// Each lvl_N loads scene 3 only when index is N-1, with Globalvar.levelno set
					// to N first.
					if(index==0)
					{
					Globalvar.levelno=1;
					Application.LoadLevel(3);
					}


					break;

				case "lvl_2":
					
					if(index==1)
					{
					Globalvar.levelno=2;
						Application.LoadLevel(3);
					}
					
					
					break;

				case "lvl_3":
					if(index==2)
					{
					Globalvar.levelno=3;

						Application.LoadLevel(3);
					}
					
					
					break;

				case "lvl_4":
					if(index==3)
					{
					Globalvar.levelno=4;

						Application.LoadLevel(3);
					}
					
					
					break;

				case "lvl_5":
					if(index==4)
					{
					Globalvar.levelno=5;

						Application.LoadLevel(3);
					}
					
					
					break;

				
				case "lvl_6":
					if(index==5)
					{
					Globalvar.levelno=6;

						Application.LoadLevel(3);
					}
					
					
					break;
				case "lvl_7":
					if(index==6)
					{
					Globalvar.levelno=7;

						Application.LoadLevel(3);
					}
					
					
					break;
				case "lvl_8":
					if(index==7)
					{
					Globalvar.levelno=8;

						Application.LoadLevel(3);
					}
					
					
					break;
				case "lvl_9":
					if(index==8)
					{
					Globalvar.levelno=9;

						Application.LoadLevel(3);
					}
					
					
					break;
				case "lvl_10":
					if(index==9)
					{
					Globalvar.levelno=10;

						Application.LoadLevel(3);
					}
					
					
					break;
				// This collider does nothing here; the back texture is handled in Mouseclicked.
				case "back_btn" :
					break;
				case "home_btn":
					Application.LoadLevel (0);
					break;
				case "options":
					Debug.Log("sdfjklsdf");
					camera.enabled = false;
					foreach (GUITexture child in allChildren) { 
						
						child.enabled=true;
						
					}

				
					break;
					
				}
				
				
			}
		}


		lockStatusFn ();


	}
	
	// swipe functions 
	public void Swipe()
	{
		if(Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x ,Input.mousePosition.y);
			Debug.Log("left swipe");
		}
		if(Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x ,Input.mousePosition.y);
			
			//create vector from the two points
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
			
			//normalize the 2d vector
			currentSwipe.Normalize();
			
			//swipe left
			if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
			{
				// Index can reach 9, level 10's case, and place[index] must have that many
				// entries or the Lerp throws.
				if(index<9)
				{
				index++;
					}
			}
			
			//swipe right
			if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
			{
				Debug.Log("right swipe");
				if(index>0)
				{
					index--;
					}
			}
			
			
		}
		
	}

	/// <summary>
	/// While the option screen is shown, back closes it; otherwise back loads scene 1.
	/// </summary>
	void Mouseclicked(Vector3 pos){

		if (back.GetScreenRect ().Contains (pos)) {
			if (!camera.enabled) {
				camera.enabled = true;
				foreach (GUITexture child in allChildren) { 
					
					child.enabled = false;
					
				} 

			} else
				Application.LoadLevel (1);
		}
		if (home.GetScreenRect ().Contains (pos))
			Application.LoadLevel (0);
	}
	
}
