using UnityEngine;

public class coinrotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {		
		// Turns 60 degrees per second around Y and Z, independent of frame rate.
		transform.Rotate(0,-60*Time.deltaTime, -60*Time.deltaTime);
	}
}
