using UnityEngine;

public class bodyrotation : MonoBehaviour {

	float rotanum;
	// Use this for initialization
	void Start () {
		rotanum=0.1f;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Grows by 0.1 per frame from 0.1, so it depends on frame rate.
		rotanum=rotanum+0.1f;
		if(rotanum<=2)
	{
	}
	}
}
