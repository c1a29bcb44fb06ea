using UnityEngine;

public class cameraTilt : MonoBehaviour {
    private Quaternion localRotation;
    public float speed=1f;

	// Use this for initialization
	void Start () {

        localRotation = transform.rotation;

	}
	
	// Update is called once per frame
	void Update () {
        float frameSpeed = Time.deltaTime * speed;
        // Adds to the raw quaternion components, so the rotation drifts with tilt; it is normalised
        // again each frame so it stays a valid rotation.
        localRotation.y += Input.acceleration.x * frameSpeed;
        localRotation.x += Input.acceleration.y * frameSpeed;
        localRotation = Quaternion.Normalize(localRotation);
        transform.rotation= localRotation;

	}
}
