/*
 * Flashes a fire object at this car's position while it stays inside a trigger tagged side or AI.
 * The fire shows for the first 0.18 seconds of contact, then hides until an exit resets the timer.
 */
using UnityEngine;
using RacingGameKit;
public class collisionDetaction : MonoBehaviour {
	public GameObject fire;
	private float timer;
	private GameObject player;
	private bool hit;
	private Vector3 direction;
    private Racer_Register _raceReg;
	// Use this for initialization
	void Start () {
        _raceReg = (Racer_Register)GetComponent(typeof(Racer_Register));
		hit = false;
		fire.renderer.enabled = false;
		timer = 0;
		Debug.Log("asjdfhjk"+player);

	}
	void FixedUpdate()
	{
		if(hit)
		{
			Debug.Log("laga laga lga re....");
		}
		
		
	
	}

	void OnTriggerStay (Collider obj) {
		if(obj.gameObject.tag=="side" || obj.gameObject.tag=="AI")
		{

			fire.transform.position = transform.position;
			hit = true;
			timer+=Time.deltaTime;
			if(timer<0.18)
			{
				fire.renderer.enabled =true;
			}
			else
			{
				fire.renderer.enabled =false;
			}

	
		}
	}
	void OnTriggerExit(Collider obj)
	{

		
		// Any exiting collider resets this state, whatever its tag.
		hit = false;
		fire.renderer.enabled=false;
		timer=0;
	}

}
