using UnityEngine;

public class barrelExplaosion : MonoBehaviour {
    public GameObject explosion;
    private GameObject explosioInstace;
	// Use this for initialization
	void Start () {
	
	}

    void OnCollisionEnter(Collision obj)
    {
        // Only the first player hit explodes; the barrel is already going.
        if (obj.gameObject.tag == "Player" && explosioInstace == null)
        {
            Debug.Log("explod");
            explosioInstace = Instantiate(explosion, transform.position, Quaternion.identity) as GameObject;
            // The effect is parented to the player so it travels with the car.
            explosioInstace.transform.parent = obj.transform;
            // The barrel is removed 5 seconds after the hit, leaving time for the effect.
            Destroy(gameObject, 5);
        }
        
    }
}
