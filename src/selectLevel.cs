/*
 * Runs the level-continue screen. Start stretches the Loading texture over the screen and hides
 * it. A mouse release whose ray hits a collider tagged con_btn shows that texture and loads scene
 * Globalvar.levelno.
 */
using UnityEngine;

public class selectLevel : MonoBehaviour {

    public GUITexture l1;
    public float selectedLevel;
    private GameObject loadingscreen;
    // Use this for initialization
    void Start () {
        loadingscreen = GameObject.Find("Loading");
        loadingscreen.guiTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
        loadingscreen.guiTexture.enabled = false;
        // This runs once per scene load, so a win that returns here advances levelno by one before
        // the button is used.
        if (Globalvar.win)
        {
            Globalvar.levelno++;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonUp(0))
        {
           
            RaycastHit hit;
            Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                
                if (hit.collider.gameObject.tag == "con_btn") {
                    loadingscreen.guiTexture.enabled = true;
                    Application.LoadLevel(Globalvar.levelno);
                }

            }
        
        }
	}
}
