/*
 * Implements a coin pickup. Start spawns the coin model. When the player enters, the coin sound
 * plays unless sound is muted and the model is removed. The respawn coroutine restores both the
 * model and the trigger 10 seconds later.
 */
using UnityEngine;
using System.Collections;

public class currencyPickUp : MonoBehaviour {
    public GameObject currency;
    private GameObject currencyInstance;
	public AudioClip coinhit;
	// Use this for initialization
	void Start () {
        currencyInstance = Instantiate(currency, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
		
	}
	
	void OnTriggerEnter (Collider obj) {

        if (obj.gameObject.tag == "Player")
        {
			audio.clip = coinhit;
			if (!optionScreen.soundbool)
				audio.Play();
            // Removes the visible coin; respawn brings it and the trigger back 10 seconds later.
            Destroy(currencyInstance);


            StartCoroutine("respawn");
        }
	

	}
	IEnumerator respawn()
	{
        // Disabling the collider first stops repeated triggers during the wait, and the model is
        // recreated only if it is still missing.
        gameObject.collider.enabled = false;
        yield return new WaitForSeconds(10);
        if (currencyInstance == null)
        {
            currencyInstance = Instantiate(currency, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
        }
        gameObject.collider.enabled = true;
        StopCoroutine("respawn");
	}
}
