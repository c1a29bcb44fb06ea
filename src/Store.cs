/*
 * Sells three in-app products through Prime31's GoogleIAB plugin and shows or hides the matching
 * buy buttons. Unlock state lives in PlayerPrefs as "true" strings plus a career level count, and
 * checkLocks turns that state into button visibility. At start, stored state hides buttons first,
 * then an inventory query restores earlier purchases. A tap on a button starts a purchase, and the
 * billing callbacks write the unlocks and recheck the buttons. The onTimeclick flag is shared by
 * the tap handler and the callbacks so that only one purchase is in flight at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class Store : MonoBehaviour {

	GUITexture Store_Text;
	GUITexture noads;
	GUITexture unlockguns;	
	GUITexture unlockgunslevels;
	GUITexture Exit_BT;

	GUITexture Buy1; 
	GUITexture Buy2;
	GUITexture Buy3;

	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;

	Vector3 Store_Textpos = new Vector3(0.4f, 0.85f, 2f);
	Vector3 noadspos = new Vector3(0.06f, 0.19f, 1f);
	Vector3 unlockgunspos = new Vector3(0.36f, 0.19f, 1f);
	Vector3 unlockgunslevelspos = new Vector3(0.66f, 0.19f, 1f);
	Vector3 Exit_BTpos = new Vector3(0f, 0f, 2f);
	Vector3 Buy1pos = new Vector3(0.11f, 0.15f, 1f);
	Vector3 Buy2pos = new Vector3(0.42f, 0.15f, 1f);
	Vector3 Buy3pos = new Vector3(0.71f, 0.15f, 1f);

	/// <summary>
	/// onTimeclick is true from the moment a purchase starts until purchaseSucceededEvent or
	/// purchaseFailedEvent clears it; while it is set, taps start nothing.
	/// </summary>
	bool onTimeclick, mgamesclicked;
    public GameObject storeObj;

	void Start () {
		// Runs before billing is set up, so buttons for unlocks already saved in PlayerPrefs are
		// hidden even if the inventory query later fails.
		checkLocks ();

		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		GoogleIAB.init( key );
		// Handlers are attached before queryInventory is called so the inventory callback has
		// somewhere to land.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		// The result arrives later through queryInventorySucceededEvent or
		// queryInventoryFailedEvent, not as a return value.
		GoogleIAB.queryInventory( new string[] { "com.cyrivo.realneonracing.removeads", "com.cyrivo.realneonracing.unlockallvehicles", "com.cyrivo.realneonracing.unlockall" } );
		onTimeclick = false;
	}

	/// <summary>
	/// A button is hidden only when every unlock it sells is already stored. For example, if all
	/// six car keys are "true" and careerModeUnlockedLevs is 7, btn2 is hidden but btn3 stays
	/// visible until the count reaches 10. Only btn1 is null-checked here.
	/// </summary>
	void checkLocks(){

		if(PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true" && btn1){
			btn1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.car2unlock) == "true" && PlayerPrefs.GetString(GameEnums.car3unlock) == "true" && PlayerPrefs.GetString(GameEnums.car4unlock) == "true" && PlayerPrefs.GetString(GameEnums.car5unlock) == "true" && PlayerPrefs.GetString(GameEnums.car6unlock) == "true" && PlayerPrefs.GetString(GameEnums.car7unlock) == "true"){
			btn2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.car2unlock) == "true" && PlayerPrefs.GetString(GameEnums.car3unlock) == "true" && PlayerPrefs.GetString(GameEnums.car4unlock) == "true" && PlayerPrefs.GetString(GameEnums.car5unlock) == "true" && PlayerPrefs.GetString(GameEnums.car6unlock) == "true" && PlayerPrefs.GetString(GameEnums.car7unlock) == "true" && PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs)>= 10){
			btn3.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Applies the unlocks for the bought product and then calls checkLocks. Because of that call,
	/// buying unlockall also hides btn2 once all cars are set.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;

		if(purchase.productId == "com.cyrivo.realneonracing.removeads")
		{
			PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
			btn1.gameObject.SetActive(false);
		}
		if(purchase.productId == "com.cyrivo.realneonracing.unlockallvehicles")
		{
			PlayerPrefs.SetString(GameEnums.car2unlock, "true");
			PlayerPrefs.SetString(GameEnums.car3unlock, "true");
			PlayerPrefs.SetString(GameEnums.car4unlock, "true");
			PlayerPrefs.SetString(GameEnums.car5unlock, "true");
			PlayerPrefs.SetString(GameEnums.car6unlock, "true");
			PlayerPrefs.SetString(GameEnums.car7unlock, "true");
			btn2.gameObject.SetActive(false);
		}
		if(purchase.productId == "com.cyrivo.realneonracing.unlockall")	
		{
			PlayerPrefs.SetString(GameEnums.car2unlock, "true");
			PlayerPrefs.SetString(GameEnums.car3unlock, "true");
			PlayerPrefs.SetString(GameEnums.car4unlock, "true");
			PlayerPrefs.SetString(GameEnums.car5unlock, "true");
			PlayerPrefs.SetString(GameEnums.car6unlock, "true");
			PlayerPrefs.SetString(GameEnums.car7unlock, "true");
			// Writes exactly 10, replacing whatever count was stored before.
			PlayerPrefs.SetInt(GameEnums.careerModeUnlockedLevs, 10);
			btn3.gameObject.SetActive(false);
		}
		// Catches the overlap between products: if all cars are already owned, buying unlockall
		// also hides btn2 through this call.
		checkLocks ();
	}
	
	void purchaseFailedEvent( string error, int err)
	{
		// Releases the tap guard so the player can try the purchase again.
		onTimeclick = false;
	}
	
	/// <summary>
	/// On failure nothing changes, and buttons keep the visibility checkLocks gave them in Start.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}
	
	/// <summary>
	/// Reapplies the unlocks for every product the store reports as owned, the same way
	/// purchaseSucceededEvent does. This restores purchases when the saved PlayerPrefs are missing.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach (GooglePurchase purchase in purchases)
		{
			if(purchase.productId == "com.cyrivo.realneonracing.removeads")
			{
				PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
				btn1.gameObject.SetActive(false);
			}
			if(purchase.productId == "com.cyrivo.realneonracing.unlockallvehicles")
			{
				PlayerPrefs.SetString(GameEnums.car2unlock, "true");
				PlayerPrefs.SetString(GameEnums.car3unlock, "true");
				PlayerPrefs.SetString(GameEnums.car4unlock, "true");
				PlayerPrefs.SetString(GameEnums.car5unlock, "true");
				PlayerPrefs.SetString(GameEnums.car6unlock, "true");
				PlayerPrefs.SetString(GameEnums.car7unlock, "true");
				btn2.gameObject.SetActive(false);
			}
			if(purchase.productId == "com.cyrivo.realneonracing.unlockall"){
				PlayerPrefs.SetString(GameEnums.car2unlock, "true");
				PlayerPrefs.SetString(GameEnums.car3unlock, "true");
				PlayerPrefs.SetString(GameEnums.car4unlock, "true");
				PlayerPrefs.SetString(GameEnums.car5unlock, "true");
				PlayerPrefs.SetString(GameEnums.car6unlock, "true");
				PlayerPrefs.SetString(GameEnums.car7unlock, "true");
				PlayerPrefs.SetInt(GameEnums.careerModeUnlockedLevs, 10);
				btn3.gameObject.SetActive(false);
			}
		}
		checkLocks ();
	}
	
	void Update () {
		// Reacts only to a fresh primary press, and ignores taps while the more-games view is
		// open.
		if( Input.GetMouseButtonDown (0) && !WebViewTest.ismoreGamesShowing) {
			MovingControls (Input.mousePosition);
		}
	}

	/// <summary>
	/// Tests the tap against each button's screen rectangle in order. Once one test starts a
	/// purchase, onTimeclick blocks the later tests, so overlapping buttons never start two
	/// purchases in one tap.
	/// </summary>
	void MovingControls(Vector2 position) {
		if ( btn1.GetScreenRect().Contains(position) && !onTimeclick) {
			Debug.Log ("Btn Click1");
			GoogleIAB.purchaseProduct( "com.cyrivo.realneonracing.removeads", "payload that gets stored and returned" );
			onTimeclick = true;
		}

		if ( btn2.GetScreenRect().Contains(position) && !onTimeclick) {
			Debug.Log ("Btn Click2");
			GoogleIAB.purchaseProduct( "com.cyrivo.realneonracing.unlockallvehicles", "payload that gets stored and returned" );
			onTimeclick = true;
		}

		if ( btn3.GetScreenRect().Contains(position) && !onTimeclick) {
			Debug.Log ("Btn Click3");
			GoogleIAB.purchaseProduct( "com.cyrivo.realneonracing.unlockall", "payload that gets stored and returned" );
			onTimeclick = true;
		}
	}
}
