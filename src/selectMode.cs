/*
 * Runs a mode-select menu built from four 3D button objects. Each frame, setPosition glides the
 * buttons toward four slot transforms, and Swipe rotates which slot each button targets. Holding
 * the mouse lights a glow, and releasing over a named button stores the chosen mode in
 * Globalvar.gamestates and loads scene 2. Only colliders whose world z is below -7.5 react. On a
 * release, Swipe runs before the click test, so a swipe that ends over a button also selects it.
 */
using UnityEngine;
using System.Collections.Generic;

public class selectMode : MonoBehaviour {

	public GUITexture Levl1;
	public GUITexture Levl2;
	public GUITexture bg;
	public bool swiper;
	public float swiperCount;
	public GUITexture circuitMode;
	public GUITexture lapKnockout;
	public GUITexture timeAttack;
	/// <summary>
	/// Holds the slot transforms. The career, Knockout, time and survival buttons always head for
	/// slots 0, 1, 2 and 3 of this array, so reordering its entries is what moves the buttons.
	/// </summary>
	public Transform[] positions = new Transform[4];
	public static string gameState;
	public GameObject Knockout;
	public GameObject career;
	public GameObject time;
	public GameObject survival;
	public GUISkin button;
	public Texture2D left;
	public Texture2D right;
	private bool touchflag;
	public GameObject glow;
	private RaycastHit hit;
	private Ray ray;
	private bool touched;
	public float speedBtn = 2f;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	// Swap space
	private Transform temp;
	private static Dictionary<string, int> dk;
	void Start () {
	bg.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
        glow.renderer.enabled = false;
    }

  

    // Update is called once per frame
    void Update()
    {
        setPosition();
        Swipe();

        // While the mouse is held, the glow shows only when the ray hits a collider tagged buttons
        // below z -7.5. Any other hit, or no hit at all, hides it.
        if (Input.GetKey(KeyCode.Mouse0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                
                if (hit.collider.transform.position.z <-7.5f)
                {
                    if (hit.collider.tag == "buttons")
                    {
                        touched = true;
                        glow.renderer.enabled = true;
                    }
                    else
                        glow.renderer.enabled = false;
                    
                }
                else
                {
                    glow.renderer.enabled = false;
                }
            }
            else
            {
                glow.renderer.enabled = false;
            }
        }
       
            if (Input.GetMouseButtonUp(0))
            {
                 Debug.Log("clickde");
                glow.renderer.enabled = false;
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {

                    if (hit.collider.transform.position.z < -7.5f)
                    {
                        // Buttons are matched by collider name, not by tag. The career button
                        // selects the circuit state, and home_btn returns to scene 0 without
                        // setting a mode.
                        switch (hit.collider.name)
                        {
                            case "career":

                                Debug.Log("circuit");
                                Globalvar.gamestates = "circuit";
                                Application.LoadLevel(2);
                                break;
                            case "knockout":
                                if (hit.collider.transform.position.z < 3f)
                                {
                                    Globalvar.gamestates = "lapknockout";
                                    Application.LoadLevel(2);
                                }
                                break;
                            case "survial":
                                Globalvar.gamestates = "survival";
                                Application.LoadLevel(2);
                                break;
                            case "time":
                                Globalvar.gamestates = "timeAttack";
                                Application.LoadLevel(2);
                                break;
                            case "home_btn":
                                Application.LoadLevel(0);
                                break;
                        }

                    }
                }
            }

        
    }
    void setPosition()
    {
       
            // Each frame, Lerp covers a fraction Time.deltaTime × speedBtn of the remaining gap,
            // so the motion eases out. At 60 frames per second and a speedBtn of 2, each step
            // closes 1/30 of the distance.
            Knockout.transform.position = Vector3.Lerp(Knockout.transform.position, positions[1].position, Time.deltaTime * speedBtn);
            career.transform.position = Vector3.Lerp(career.transform.position, positions[0].position, Time.deltaTime * speedBtn);
            time.transform.position = Vector3.Lerp(time.transform.position, positions[2].position, Time.deltaTime * speedBtn);
            survival.transform.position = Vector3.Lerp(survival.transform.position, positions[3].position, Time.deltaTime * speedBtn);

       
    }
    void  hide1screen()
    {
        print("quinn");
        Levl1.enabled = true;
        Levl2.enabled = true;
        circuitMode.enabled = false;
        lapKnockout.enabled = false;
        timeAttack.enabled = false;
    }
    void hide2screen()
    {
        Levl1.enabled = false;
        Levl2.enabled = false;
        circuitMode.enabled = true;
        lapKnockout.enabled = true;
        timeAttack.enabled = true;
    }
    public void Swipe()
    {

            if (Input.GetMouseButtonDown(0))
            {

                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);


            }
            if (Input.GetMouseButtonUp(0))
            {

                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                // After normalising, a tap with no movement gives a zero vector, which matches
                // neither branch and clears swiper.
                currentSwipe.Normalize();

                // A y value under 0.5 in size on the unit vector means the drag lies within 30
                // degrees of horizontal; steeper drags count as no swipe.
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    swiper = true;
                    Debug.Log("left swipe");
                    // A left swipe rotates the slots by one. For example, career at index 0 takes
                    // the transform that was at index 1, and the old slot 0 moves to index 3.
                    temp = positions[0];
                    positions[0] = positions[1];
                    positions[1] = positions[2];
                    positions[2] = positions[3];
                    positions[3] = temp;

                }

                else if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    swiper = true;

                    Debug.Log("right swipe");
                    // A right swipe is the inverse rotation: the transform at index 3 moves to
                    // index 0 and the rest shift up by one.
                    temp = positions[3];
                    positions[3] = positions[2];
                    positions[2] = positions[1];
                    positions[1] = positions[0];
                    positions[0] = temp;

                }
                else {
                    swiper = false;
                }
            }
        
    }
}
