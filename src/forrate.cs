using UnityEngine;

public class forrate : MonoBehaviour {

	bool rate ;
	// Use this for initialization
	void Start () {

		// rate starts true each time this component starts.
		rate=true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
