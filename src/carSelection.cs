/*
 * Runs a car-selection screen that shows the car cars[index] spinning at the spawn point, swaps it
 * with the next and pre colliders, and buys or equips it from a buy button. Unlock state lives in
 * carstatus, seeded from PlayerPrefs in Start. equiped and carnum track the single equipped car.
 * After input each frame, carUpgrade and upgradestat set the button label and lock icon for the
 * shown car.
 */
using UnityEngine;
using System.Collections;

public class carSelection : MonoBehaviour
{
	public GameObject[] cars;

	GameObject carInst;

	int index;
	public Transform spawbPos;

	/// <summary>
	/// Always the displayed instance; it is destroyed before each new spawn.
	/// </summary>
	GameObject temp;

	public GameObject planeMc;

	public GameObject carUpgrades;

	public GUIText nomoney;

	public GUIText carcost;

	

	
	public GUITexture _lock;

	public GUIText status;

	public GUITexture _buy;



	int carnum;

	/// <summary>
	/// Both arrays are read at index, so cars may hold at most 12 entries; unset carstatus entries
	/// are null and count as locked.
	/// </summary>
	string[] carstatus=new string[12];

	bool[] equiped=new bool[12];

	/// <summary>
	/// The saved unlock keys of cars[1] to cars[6], which the store's unlocks write too.
	/// </summary>
	string[] carkeys={"",GameEnums.car2unlock,GameEnums.car3unlock,GameEnums.car4unlock,GameEnums.car5unlock,GameEnums.car6unlock,GameEnums.car7unlock};

	// Use this for initialization
	void Start ()
	{
	// cars[0] starts unlocked, with each car whose saved key is "true"; carnum starts at 0, so
	// the first car is treated as the equipped one.
	carInst=(GameObject) Instantiate(cars[0],spawbPos.position,Quaternion.Euler(new Vector3(0,spawbPos.localEulerAngles.y,0)));
				temp=carInst;
			Globalvar.car=carUpgrades;


		Globalvar.carUpgrade=1;

		nomoney.enabled=false;

		carstatus[0]="unlocked";
		for(int i=1;i<cars.Length && i<carkeys.Length;i++)
			if(PlayerPrefs.GetString(carkeys[i])=="true")
				carstatus[i]="unlocked";
	}


	void OnEnable()
	{
		Globalvar.hideHud=false;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins the shown car 20 degrees per second about the vertical axis.
		temp.transform.Rotate (new Vector3(0,20*Time.deltaTime,0));

		if (Input.GetMouseButtonUp(0)) {
						// The buy button is tested by screen rectangle before the raycast handles
						// the 3D buttons.
						mouseclick (Input.mousePosition);
						RaycastHit hitLevel;
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

						if (Physics.Raycast (ray, out hitLevel)) {

				if(hitLevel.collider.gameObject.tag=="next_btn" && index >0){

						
					Debug.Log("aya aya");
						// next_btn steps index down and pre_btn steps it up; Globalvar.carUpgrade
						// moves with it from 1, staying at index+1.
						index--;

					Globalvar.carUpgrade--;
						
						Destroy(temp);
						
						carInst=(GameObject) Instantiate(cars[index],spawbPos.position,Quaternion.identity);
						temp=carInst;


						print(index + "next index");
				}
				else if (hitLevel.collider.gameObject.tag=="pre_btn" && index <(cars.Length-1))
						{
							index++;
						
							Destroy(temp);
						
							carInst=(GameObject) Instantiate(cars[index],spawbPos.position,Quaternion.Euler(new Vector3(0,spawbPos.localEulerAngles.y,0)));
						Globalvar.carUpgrade++;
							temp=carInst;

						print(index + "previous index");
								}
						else if (hitLevel.collider.gameObject.tag == "home_btn") {
								Application.LoadLevel (0);
				Debug.Log("home");
								}

						else if (hitLevel.collider.gameObject.tag == "back_btn") {
				
				Application.LoadLevel(2);
				
		}

		}
		
		}

		carUpgrade ();

		upgradestat();
	}

	/// <summary>
	/// Run before upgradestat, which overwrites the label for unlocked cars, so the label ends as
	/// BUY, EQUIP or EQUIPED.
	/// </summary>
	void carUpgrade()
	{
		if (carstatus [index] == "unlocked") {
				}

				else {
						_buy.GetComponentInChildren<GUIText>().text="BUY";
				}
	}

	void upgradestat()
	{
		if (carstatus [index] == "unlocked") {
			_lock.enabled=false;
			if(equiped[index])
				{
				_buy.GetComponentInChildren<GUIText>().text="EQUIPED";

					}

				else
					{
				_buy.GetComponentInChildren<GUIText>().text="EQUIP";


					}
				}

				else
				{
			_lock.enabled=true;

				}

	}





	void mouseclick(Vector3 pos){

		if (_buy.GetScreenRect().Contains(pos)) 
		{
			Debug.Log("car currency "+Globalvar.currency);

				// Buying needs carcost no more than currency and a still-locked car; the car's key
				// and the new balance are saved to PlayerPrefs at once.
				if(temp.GetComponent<carinfo>().carcost<= Globalvar.currency && carstatus[index]!="unlocked"){

					carstatus[index]="unlocked";
					// carkeys has 7 entries, so cars from index 7 up stay unlocked only until the
					// scene reloads.
					if(index<carkeys.Length)
						PlayerPrefs.SetString(carkeys[index],"true");
						equiped[index]=true;

									// With carnum 0 and index 2 bought: equiped[2] becomes true,
									// equiped[0] false, carnum 2.
									if(carnum!=index)
					{
						equiped[carnum]=false;
						carnum=index;
						}
					Globalvar.currency-=temp.GetComponent<carinfo>().carcost;
					PlayerPrefs.SetInt("currency",Globalvar.currency);
			}
			else
				if(carstatus[index]=="unlocked")
				{
					equiped[index]=true;
					if(carnum!=index)
					{
						equiped[carnum]=false;
						carnum=index;
					}
				}
			
			else
			{StartCoroutine("popUp");}
		
		}
	}

	/// <summary>
	/// Shows the no-money text for one second; it is started by name.
	/// </summary>
	IEnumerator  popUp()
	{

		nomoney.enabled=true;
				yield return new WaitForSeconds(1f); 
		nomoney.enabled = false;
		
	}
	}
