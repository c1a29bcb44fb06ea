/*
 * Draws the race HUD with IMGUI from the Race_Manager and RaceUIMobileSample components on the
 * same object. Start sets up the references and limits levels 1 and 2 to a single lap. Update
 * finds the player's racer entry, and OnGUI shows the lap, speed, position and time boxes. It also
 * ends the race when the level's time limit is reached.
 */
using UnityEngine;
using RacingGameKit;
using System.Collections.Generic;

public class _hudUI : MonoBehaviour {

    public GUISkin hudGUI;
    Race_Manager _RaceManager;
    List<Racer_Detail> RacerList;
    Racer_Detail PlayerDetails;
    bool PlayerChecked;
    RaceUIMobileSample _instance;
    public float btnXpos = 10.0f;
    public float btnYpos = 10.0f;
    public float hieght = 100.0f;
    public float width = 100.0f;
    public string name = string.Empty;
    public float PlayerSpeed;

    public _hudUI(float x, float y, float w, float h, string names)
    {
        x = btnXpos;
        y = btnYpos;
        w = width;
        h = hieght;

        names = name;
    }
	void Start () 
    {
        PlayerChecked = false;
        _RaceManager = transform.GetComponent(typeof(Race_Manager)) as Race_Manager;
        _instance = transform.GetComponent("RaceUIMobileSample") as RaceUIMobileSample;
        // Holds the manager's registered racer list; Update searches it for the player.
        RacerList = _RaceManager.RegisteredRacers;

        if (Globalvar.levelno <= 2)
        {
            // Levels up to 2 always run a single lap.
            _RaceManager.RaceLaps = 1;
        }
		
	}
	void Update () 
    {
        // The search repeats each frame until a player entry is found. If several racers have
        // IsPlayer set, the last one in the list wins.
        if (!PlayerChecked)
        {
            for (int i = 0; i < RacerList.Count; i++)
            {
                if (RacerList[i].IsPlayer)
                {
                    PlayerDetails = RacerList[i];
                    PlayerChecked = true;
                }
            }
        }
	}
    void OnGUI()
    {
        GUI.skin = hudGUI;
        if (!Globalvar.hideHud)
        {
            // Scales the text with screen width, for example 1280 / 40 = 32 points.
            GUI.skin.box.fontSize = Screen.width / 40;

            GUI.Box(new Rect(Screen.width * 0.5f, Screen.height / 85, 199.98f, 100.19f), "LAP  " + _RaceManager.RaceActiveLap + " / " + _RaceManager.RaceLaps);
            GUI.Box(new Rect(Screen.width * -2f, Screen.height / 10.5f, 199.98f, 36.19f), "SPEED  " + string.Format("{0:0}", _instance.PlayerSpeed));
            // The position box appears only after Update has found the player's entry.
            if(PlayerDetails != null)
                GUI.Box(new Rect(Screen.width * 0.5f, Screen.height / 18.5f, 199.98f, 36.19f), "POS  " + PlayerDetails.RacerStanding + " / " + RacerList.Count);
            GUI.Box(new Rect(Screen.width / 1.3f, Screen.height / 8, 199.98f, 36.19f), _instance.FormatTime(_RaceManager.TimeTotal, false, 2));

            // Levels up to 2 fail at 200 seconds of TimeTotal and later levels at 260. OnGUI can
            // run several times a frame, so these calls repeat on every pass while the condition
            // holds.
            if (Globalvar.levelno <= 2 && _RaceManager.TimeTotal >= 200)
            {
                GUI.Box(new Rect(Screen.width * 0.35f, Screen.height / 5.5f, 199.98f, 36.19f), "LEVEL FAILED");
                Debug.Log("Level Fails");
                GetComponent<RaceUIMobileSample>().ShowResultsWindow();
                GetComponent<RaceUIMobileSample>()._racecomplete();
            }

            if (Globalvar.levelno >= 3 && _RaceManager.TimeTotal >= 260)
            {
                GUI.Box(new Rect(Screen.width * 0.35f, Screen.height / 5.5f, 199.98f, 36.19f), "LEVEL FAILED");
                Debug.Log("Level Fails");
                GetComponent<RaceUIMobileSample>().ShowResultsWindow();
                GetComponent<RaceUIMobileSample>()._racecomplete();
            }
        }
    }
}
