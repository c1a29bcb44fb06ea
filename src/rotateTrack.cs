using UnityEngine;

public class rotateTrack : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

        // Spins the track 13 degrees per second about its own z axis, independent of frame rate.
        transform.Rotate(0, 0, Time.deltaTime * 13f, Space.Self);
	}
}
