using UnityEngine;

/// <summary>
/// Full-screen background that fades in on start and can be faded out by other scripts through the
/// static instance.
/// </summary>
public class BgFade : MonoBehaviour {
	
	//Fade instance
	public static BgFade mee;
	
	//For fading in and out
	public GUITexture fadeBg;
	public float fadeInTime;
	public float fadeOutTime;
	
	void Start ()
	{
		// The static instance is set only in Start, so calls through it made before this Start
		// runs find it unset.
		mee					= this;
		// Stretch the fade texture over the whole screen before any fade runs.
		fadeBg.pixelInset	= new Rect(0, 0, Screen.width, Screen.height);
		FadeIn();
	}  
	
	//FADING------
	/// <summary> Fades the screen in.
	/// </summary>
	public void FadeIn () {
		// Alpha 0 makes the cover clear, showing the scene; alpha 1 in FadeOut covers it.
		iTween.FadeTo(fadeBg.gameObject, iTween.Hash("alpha", 0, "time", fadeInTime, "delay", 0, "easetype", "linear"));
	}
	
	/// <summary> Fades the screen out.
	/// </summary>
	public void FadeOut () {
		iTween.FadeTo(fadeBg.gameObject, iTween.Hash("alpha", 1, "time", fadeOutTime, "delay", 0, "easetype", "linear"));
	
	}
}
