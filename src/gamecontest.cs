using UnityEngine;

public class gamecontest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Loads the scene at build index 2 as soon as this starts.
		Application.LoadLevel (2);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
