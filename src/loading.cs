/*
 * Shows a loading image and, each frame, moves on to the gameplay scene picked by the global level
 * number and game mode. Start sizes the image against a 1280×800 reference page and makes sure
 * each mode's unlocked count is stored. Update then reads Globalvar.levelno and
 * Globalvar.gamestates and loads build index levelno + 3 when that mode's stored count is above
 * zero. The button helpers write four shared fields in a fixed order.
 */
using UnityEngine;

public class loading : MonoBehaviour
{

    public GUITexture loadingimg;
    /// <summary>
    /// Results of buttoncalculations, each written by one helper and read by the next: xval is
    /// width / height, xdashval is the width rescaled to minscreen, ydashval is pageres / width and
    /// zval is pageres / height.
    /// </summary>
    private float xval;
    private float xdashval;
    private float ydashval;
    private float zval;
    /// <summary>
    /// Reference page the sizes given to GuiTextureSizer were measured on; each size becomes a
    /// fraction of this page, and that fraction is applied to the real screen.
    /// </summary>
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start()
    {
        // 348.75×82.5 on the 1280×800 page is about 27.2% of screen width and 10.3% of screen
        // height, so on a 1920×1080 screen the image becomes 523.125×111.375 pixels.
        GuiTextureSizer(loadingimg, 348.75f, 82.5f);
        // Level 1 is open from the start: a mode never saved counts as having one level unlocked.
        foreach (string unlockedLevs in new string[] { GameEnums.careerModeUnlockedLevs, GameEnums.TimeModeUnlockedLevs, GameEnums.knockoutModeUnlockedLevs })
            PlayerPrefs.SetInt(unlockedLevs, PlayerPrefs.GetInt(unlockedLevs, 1));
    }

    // Update is called once per frame
    void Update()
    {
        // Levels 1 to 10 map to build indices 4 to 13. Any other levelno, or a gamestates value
        // other than the three compared strings, matches no branch, and the scene stays as it is
        // while the check repeats every frame.
        if (Globalvar.levelno == 1)
        {
            // The string test is exact and case-sensitive. The stored count is only compared with
            // zero, not with levelno, so any positive count opens every level from 1 to 10 of that
            // mode.
            if (Globalvar.gamestates == "circuit")
            {
                // Start stores 1 for a mode never saved, so a fresh install goes on to level 1.
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    // Example: levelno 1 in circuit mode with a stored count of 1 loads build
                    // index 4.
                    Application.LoadLevel(4);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(4);
                }
            }
            // A count of zero or below that was saved earlier survives Start, which keeps existing
            // values, so this mode stays blocked and the loading scene remains.
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(4);
                }
            }
        }
        // Each later block changes only the levelno it tests and the index it loads, which is
        // always three more than levelno.
        if (Globalvar.levelno == 2)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(5);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(5);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(5);
                }
            }
        }
        if (Globalvar.levelno == 3)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(6);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(6);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(6);
                }
            }
        }
        if (Globalvar.levelno == 4)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(7);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(7);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(7);
                }
            }
        }
        if (Globalvar.levelno == 5)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(8);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(8);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(8);
                }
            }
        }
        if (Globalvar.levelno == 6)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(9);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(9);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(9);
                }
            }
        }
        if (Globalvar.levelno == 7)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(10);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(10);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(10);
                }
            }
        }
        if (Globalvar.levelno == 8)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(11);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(11);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(11);
                }
            }
        }
        if (Globalvar.levelno == 9)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(12);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(12);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(12);
                }
            }
        }
        if (Globalvar.levelno == 10)
        {
            if (Globalvar.gamestates == "circuit")
            {
                if (PlayerPrefs.GetInt(GameEnums.careerModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(13);
                }
            }
            if (Globalvar.gamestates == "timeAttack")
            {
                if (PlayerPrefs.GetInt(GameEnums.TimeModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(13);
                }
            }
            if (Globalvar.gamestates == "lapknockout")
            {
                if (PlayerPrefs.GetInt(GameEnums.knockoutModeUnlockedLevs) > 0)
                {
                    Application.LoadLevel(13);
                }
            }
        }
    }

    /// <summary>
    /// This is float division, so a height of zero gives infinity or NaN rather than an exception.
    /// </summary>
    private void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    /// <summary>
    /// Rescales the width from a page pageres wide to one minscreen wide: 320 on a 1280 page with
    /// minscreen 480 gives 120.
    /// </summary>
    private void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    /// <summary>
    /// The parameter hides the field of the same name, and buttoncalculations passes that field in.
    /// The result is therefore minscreen / (width × minscreen / pageres) = pageres / width, and
    /// minscreen cancels out.
    /// </summary>
    private void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    /// <summary>
    /// Reads xval and ydashval, so it must run after xfun and ydashfun. (width / height) × (pageres
    /// / width) simplifies to pageres / height.
    /// </summary>
    private void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// Worked example: width 320, height 80, pageres 1280 and minscreen 480 give xval 4, xdashval
    /// 120, ydashval 4 and zval 16. A width of zero makes ydashval infinite and zval NaN.
    /// </summary>
    private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
    /// <summary>
    /// Width and height are scaled separately, so a screen whose aspect differs from 1280×800
    /// stretches the image. The rect sits at offset (0,0) from the texture's position.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
