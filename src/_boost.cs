/*
 * Pulses the alpha of a nitro bar whose width is 20 pixels per unit of
 * RGKCar_Nitro.NitroleftInstance.
 */
using UnityEngine;

public class _boost : MonoBehaviour {
    
	float FadeMax;
	bool fadein,fadeout;
	public float FadeTime = 2f;
	// Use this for initialization
	
	void Start () {
		FadeMax=FadeTime;
		fadein = true;	
	}
	
	// Update is called once per frame
	
	void Update () {
		guiTexture.pixelInset = new Rect(transform.position.x,transform.position.y ,20 * RGKCar_Nitro.NitroleftInstance,50);
		fadeIn ();		
	}
	void fadeIn()
	{
		Color textureColor = guiTexture.color;
		
		// With the default FadeTime of 2, FadeMax is 2. FadeTime then swings between 1 and 4.9, so
		// alpha moves between 0.5 and 1, clamped at 1.
		textureColor.a = Mathf.InverseLerp(0f, 1f, FadeTime/FadeMax);
		guiTexture.color = textureColor;
		if(fadein)
		{
			FadeTime -= Time.deltaTime * 10;
			if(FadeTime <= 1f)
				fadein = false;
		}
		else
		{
			FadeTime += Time.deltaTime * 10;
			if(FadeTime >= 4.9f)
				fadein = true;
		}
	}
}
