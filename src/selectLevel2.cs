/*
 * Stretches the background texture over the whole screen at start.
 */
using UnityEngine;

public class selectLevel2 : MonoBehaviour {

    public GUITexture bg;
	// Use this for initialization
	void Start () {
        bg.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	}
	
	
}
