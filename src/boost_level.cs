/*
 * Implements a nitro pickup that respawns. Start spawns the visible nitro model. When the player
 * enters, the boost flags are set, the pickup sound plays unless sound is muted, the model is
 * removed, an effect turned 180 degrees is spawned, and fillNitro and respawn start. When an AI
 * enters, only the model removal, the effect and respawn happen.
 */
using UnityEngine;
using System.Collections;

public class boost_level : MonoBehaviour {
    public GameObject effects;
    private GameObject effectsInst;
    public GameObject nitro;
    private GameObject nitroInstance;
	public AudioClip nitrohit;
	public Animation animat;
	private GameObject forplayer;
    public static bool isrotate;
	// Use this for initialization
	void Start () {
        nitroInstance = Instantiate(nitro, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
	}
	
	void OnTriggerEnter (Collider obj) {

        if (obj.collider.gameObject.tag == "Player")
        {
            isrotate = true;
            Debug.Log("nitropicked");
            Globalvar.autoBoost = true;
            RGKCar_Nitro.blurnitro = true;
			audio.clip = nitrohit;
			if (!optionScreen.soundbool)
				audio.Play();
            Destroy(nitroInstance);

            effectsInst = Instantiate(effects, transform.position, Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y - 180, 0))) as GameObject;
            StartCoroutine("fillNitro");
            StartCoroutine("respawn");
        }
		
		if (obj.collider.gameObject.tag == "AI")
		{
            Destroy(nitroInstance);
            effectsInst = Instantiate(effects, transform.position, Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y - 180, 0))) as GameObject;
            StartCoroutine("respawn");
		}
	
	}
    /// <summary>
    /// Nitro rises by 80 per second of game time until it reaches NitroLevel. For example, going
    /// from 20 to 100 takes 1 second, and the last frame can overshoot NitroLevel slightly.
    /// </summary>
    IEnumerator fillNitro()
    {
        // Adds deltaTime times 80 each frame while below NitroLevel.
        while (RGKCar_Nitro.NitroleftInstance < RGKCar_Nitro.NitroLevel)
        {
            RGKCar_Nitro.NitroleftInstance += Time.deltaTime * 80;
            yield return null;
        }
        yield return new WaitForSeconds(2);
        Debug.Log("increae ::" + RGKCar_Nitro.NitroleftInstance);
            Debug.Log("stopped");
            StopCoroutine("fillNitro");
       
        
            
       
    }
    IEnumerator respawn()
    {
        Debug.Log("respawn");
        // The trigger stays off for 5 seconds, so neither the player nor an AI can collect again
        // before the model returns.
        gameObject.collider.enabled = false;
        yield return new WaitForSeconds(5);
        if (nitroInstance == null)
        {
            nitroInstance = Instantiate(nitro, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
        }
        gameObject.collider.enabled = true;
        StopCoroutine("respawn");
    }
}
