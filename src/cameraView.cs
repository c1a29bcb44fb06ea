/*
 * Drives a camera-view button. Start sizes the camviewbtn texture to the screen, and Update hides
 * it while the game is paused. Each click on it advances a four-click cycle of race camera
 * distance and height settings, which is mirrored into Globalvar.camDist.
 */
using UnityEngine;

public class cameraView : MonoBehaviour {
   
	
	private GUITexture camImg;
    private RacingGameKit.Race_Camera _racecam;
    private int count;

    private float xval;
    private float xdashval;
    private float ydashval;
    private float zval;
	// Use this for initialization
	void Start () {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.INGAME_page);
        }
        _racecam = (RacingGameKit.Race_Camera)camera.transform.GetComponent(typeof(RacingGameKit.Race_Camera));
		camImg = GameObject.Find("camviewbtn").guiTexture;
        // The chain reduces to width = Screen.width × buttonwidth / 1280 and height = Screen.width
        // × buttonheight / 1280. The minscreen value cancels out and the aspect ratio is kept, so
        // a 128×64 button on an 800-pixel-wide screen becomes 80×40.
        buttoncalculations(camImg.pixelInset.width, camImg.pixelInset.height, 1280, 480);
        camImg.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            MouseClicked(Input.mousePosition);
        }
        // This is checked every frame, so the button reappears as soon as pausebool clears.
        if (PauseMenu.pausebool)
        {
            camImg.gameObject.SetActive(false);
        }
        else
        {
            camImg.gameObject.SetActive(true);
        }
	}
	void MouseClicked(Vector3 pos)
	{
         if (camImg.GetScreenRect().Contains(pos) && !PauseMenu.pausebool)
		{
                     // Every counted click first applies distance 3.5 and height -0.04. Counts 1
                     // and 2 then call ChangeCamera, count 3 overrides with 5 and 1.5, and count 4
                     // wraps to 0 and applies backView's 6.07 and 0.55.
                     _racecam.GameCameraSettings.Distance = 3.5f;
			 _racecam.GameCameraSettings.Height = -0.04f;
           Globalvar.camDist = 3.5f;
            count++;
            Debug.Log("count" + count);
            if (count == 2 || count == 1)
            {
                _racecam.ChangeCamera();
            }
            if (count == 3)
            {
                _racecam.GameCameraSettings.Distance = 5f;
                _racecam.GameCameraSettings.Height = 1.5f;
                          Globalvar.camDist = 3.07f;
                Debug.Log("Count 3");

            }
            if (count >= 4)
            {
                count = 0;
                backView();
                Debug.Log("countIn" + count);
                }
        }
	}
    void backView3()
    {
        print("quinn");
    }
    void backView()
    {
        print("quinn");
        _racecam.GameCameraSettings.Distance = 6.07f;
         _racecam.GameCameraSettings.Height = 0.55f;
                    Globalvar.camDist = 6.07f;
    }
    void xfun(float buttonwidth,float buttonheight)
    {
        xval= buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth,float pageres,float minscreen)
    {
       xdashval= buttonwidth * minscreen / pageres;
    }
    void ydashfun(float minscreen,float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    void zfun()
    {
        zval = xval * ydashval;
    }
    void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
    {
        xfun(buttonwidth,buttonheight);
         xdashfun(buttonwidth,pageres,minscreen);
         ydashfun(minscreen, xdashval);
         zfun();
    }
}
