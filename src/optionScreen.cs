/*
 * Runs the options screen. Each release over the sound or music button flips the static soundbool
 * or musicbool flag and shows the matching texture. Start sizes this object's own texture to half
 * the screen width and the screen height divided by 1.2.
 */
using UnityEngine;

public class optionScreen : MonoBehaviour {
	public GUITexture moregames;
	public GUITexture sound;
	public GUITexture music;
	public GUITexture reset;
    public Texture2D soundOn;
    public Texture2D soundOff;
    public Texture2D musicOn;
    public Texture2D musicOff;
    public static bool soundbool = false;
    public static bool musicbool;

	
	void Start () {

        guiTexture.pixelInset = new Rect(0, 0, Screen.width / 2, Screen.height/ 1.2F);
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
        if (sound.GetScreenRect().Contains(pos))
        {
            Debug.Log("andar");
            // A true flag means the sound is off. The boost and coin pickups skip playing audio
            // while soundbool is true.
            if (soundbool)
            {
                sound.texture = soundOn;
                soundbool = false;
            }
            else
            {
                sound.texture = soundOff;
                soundbool = true;
            }
        }
        if (music.GetScreenRect().Contains(pos))
        {
            Debug.Log("andar");
            if (musicbool)
            {
                music.texture = musicOn;
                musicbool = false;
            }
            else
            {
                music.texture = musicOff;
                musicbool = true;
            }
        }
      
    }

}
