/*
 * Lays out and animates the main menu. Awake scales each button and title texture by the ratio of
 * screen width to a 649-pixel reference. Start fills the screen with the background, computes
 * horizontal targets and starts iTween scale and move animations with staggered delays. Update
 * loads scene 1 when a release lands on the play button.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
    public GUITexture arrow;
    public GUITexture PlayBtn;
    public GUITexture title;
    public GUITexture title2;
    public GUITexture title3d;
    public GUITexture bg;
    public GUITexture break1;
    public GUITexture break2;
    private Vector3 _playPos;
    private Vector3 _titlePos;
    private Vector3 _titlePos2;
    private Vector3 _arrowPos;
    private Vector3 _title3dPos;
    private float TexWidth;
    private float titleWidth;
    private float titleWidth2;
    private float title3dWidth;
    private float arrowWidth;
    private float initialScreenWidth;
    private float initialScreenHeight;
    private float widthOffset;
    private float heightOffset;
	// Use this for initialization
	void Awake (){
        // A value of -1 is SleepTimeout.NeverSleep, which keeps the screen on while the menu is
        // shown.
        Screen.sleepTimeout = -1;
        initialScreenWidth = 649;
        initialScreenHeight = 649;
        // Both offsets divide Screen.width, so width and height scale by the same factor and each
        // texture keeps its shape. On a 1298-pixel-wide screen the factor is 2, so a 100×50 inset
        // becomes 200×100.
        widthOffset = Screen.width / initialScreenWidth;
        heightOffset = Screen.width / initialScreenHeight;
        Debug.Log("afhkjahf " + widthOffset);
        PlayBtn.pixelInset = new Rect(
            PlayBtn.transform.position.x,
            PlayBtn.transform.position.y,
            PlayBtn.pixelInset.width * widthOffset,
            PlayBtn.pixelInset.height * heightOffset
            );
        title.pixelInset = new Rect(
            title.transform.position.x,
            title.transform.position.y, 
            title.pixelInset.width * widthOffset, 
            title.pixelInset.height * heightOffset
            );
        title2.pixelInset = new Rect(
            title2.transform.position.x,
            title2.transform.position.y,
            title2.pixelInset.width * widthOffset,
            title2.pixelInset.height * heightOffset
            );
        arrow.pixelInset = new Rect(
            arrow.transform.position.x,
            arrow.transform.position.y,
            arrow.pixelInset.width * widthOffset,
            arrow.pixelInset.height * heightOffset
            );
        title3d.pixelInset = new Rect(
            title3d.transform.position.x,
            title3d.transform.position.y,
            title3d.pixelInset.width * widthOffset,
            title3d.pixelInset.height * heightOffset
            );
	}
	
    void Start (){
        _titlePos2 = new Vector2(0.06f, 0.76f);
        TexWidth = Screen.width - PlayBtn.texture.width;
        titleWidth = Screen.width - title.texture.width;
        arrowWidth = Screen.width - arrow.texture.width;
        titleWidth2 = Screen.width - title2.texture.width;
        title3dWidth = Screen.width - title3d.texture.width;
        // The target x is the width left over by the texture, divided by the scale factor and then
        // by the screen width. For example, with a 1298-pixel screen, a factor of 2 and a
        // 298-pixel texture, (1298 - 298) / 2 / 1298 is about 0.385, and the play button tweens to
        // that value plus 0.25.
        _playPos.x = TexWidth / widthOffset / Screen.width;
        _titlePos.x = titleWidth / widthOffset / Screen.width;
        _titlePos.y = 0.06f;
        _arrowPos.x = arrowWidth / widthOffset / Screen.width;


        // Offsets of minus half the screen centre the full-screen inset on the texture's transform
        // position.
        bg.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
        break1.pixelInset = new Rect( -Screen.width / 2, -Screen.height / 2, 398, 611);
		iTween.ScaleTo(title3d.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.2, "delay", 0.2, "easetype", "easeInStrong"));
        iTween.MoveTo(PlayBtn.gameObject, iTween.Hash("x", _playPos.x + 0.25f, "time", 0.5, "delay", 1.5, "easetype", "easeInStrong"));
        // The title's x target is _titlePos.y, which is 0.06.
        iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.y, "time", 0.5, "delay", 0.5, "easetype", "easeInStrong"));
        iTween.MoveTo(title2.gameObject, iTween.Hash("x", _titlePos2.x, "y" , _titlePos2.y,"time", 0.5, "delay", 0.5, "easetype", "easeInStrong"));

    }
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Mouseclicked(Input.mousePosition);

        }


    }
    void Mouseclicked(Vector3 pos)
    {
        if (PlayBtn.GetScreenRect().Contains(pos))
        {
            Application.LoadLevel(1);
        }
    }
}
