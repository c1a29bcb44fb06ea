/*
 * Finds the object named loadingimg on start and rescales its GUITexture from a 1280-wide page to
 * the real screen width, keeping its aspect ratio.
 */
using UnityEngine;

public class textxml : MonoBehaviour
{
    private GUITexture loadingimg;
    private float xval;
    private float xdashval;
    private float ydashval;
    private float zval;
    // Use this for initialization
    void Start()
    {
        loadingimg = GameObject.Find("loadingimg").guiTexture;
        buttoncalculations(loadingimg.pixelInset.width, loadingimg.pixelInset.height, 1280, 480);
        // The width becomes Screen.width × width / 1280 and the height Screen.width × height /
        // 1280, so a 320×80 image becomes 480×120 on a 1920-wide screen.
        loadingimg.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
        
    }

    // Update is called once per frame

    void Update()
    {

    }

    private void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    private void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    private void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    private void zfun()
    {
        zval = xval * ydashval;
    }

    private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
}
