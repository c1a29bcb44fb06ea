/*
 * Starts background music unless optionScreen.musicbool is set, then switches to the
 * level-complete clip once the static lvlsound flag turns true.
 */
using UnityEngine;

public class gamelvlsounds : MonoBehaviour {
	
	public AudioClip lvlcomplete;
	public AudioClip playbgsound;
	
	public static bool lvlsound;
	
	// Use this for initialization
	void Start () {

		lvlsound = false;
		GetComponent<AudioSource> ().clip = playbgsound;
		if (!optionScreen.musicbool)
		 audio.Play();

	}
	
	// Update is called once per frame
	void Update () {

		if (lvlsound)
		{
			audio.Stop();
			GetComponent<AudioSource> ().clip = lvlcomplete;
			if (!optionScreen.soundbool)
			audio.Play();
			// Clearing the flag makes the switch happen once; otherwise every frame would restart
			// the clip.
			lvlsound = false;
		}
	}
}
