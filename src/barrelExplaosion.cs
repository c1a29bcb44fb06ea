using UnityEngine;

public class barrelExplaosion : MonoBehaviour {
    public GameObject explosion;
    private GameObject explosionInstance;
	// Use this for initialization
	void Start () {
	
	}

    void OnCollisionEnter(Collision obj)
    {
        // Only the first player hit explodes; the barrel is already going.
        if (obj.gameObject.tag == "Player" && explosionInstance == null)
        {
            Debug.Log("explod");
            explosionInstance = Instantiate(explosion, transform.position, Quaternion.identity) as GameObject;
            // The effect is parented to the player so it travels with the car.
            explosionInstance.transform.parent = obj.transform;
            // The barrel is removed 5 seconds after the hit, leaving time for the effect.
            Destroy(gameObject, 5);
        }
        
    }
}
