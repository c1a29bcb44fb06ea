/*
 * Spins the object named forbaserotation about its Z axis after each frame's updates; Update calls
 * a button handler with an empty body.
 */
using UnityEngine;

public class carrotate : MonoBehaviour {

	GameObject carrotating;
	public GameObject rotating;
	public GUITexture upgaradebtn;
	// Use this for initialization
	void Start () {

		carrotating = GameObject.Find ("forbaserotation");
		rotating=GameObject.Find("forbaserotation");
		upgaradebtn = GameObject.Find("menuupgrade").guiTexture;
	}

	void  LateUpdate () 
	{
		// Scaling by deltaTime gives 5 degrees per second regardless of frame rate, so a
		// 0.02-second frame turns 0.1 degrees.
		carrotating.transform.Rotate (0, 0, 5 * Time.deltaTime);
	}
	// Update is called once per frame
	void Update () {
		ButtonEvent ();
	
	}
	void ButtonEvent()
	{
	}
	void Rotation()
	{
		Debug.Log ("clicked on upgrade btn");
	}
}
