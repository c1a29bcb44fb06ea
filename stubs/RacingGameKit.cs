// Stand-ins for the Racing Game Kit that the race scenes run on: plain, with the members the scripts
// call. Race_Manager counts the race time while it runs, Race_Camera steps through its views, and
// RaceUIMobileSample formats times and keeps whether the results were shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace RacingGameKit
{
    public class Race_Manager : MonoBehaviour
    {
        public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();
        public int RaceLaps = 3;
        public int RaceActiveLap = 1;
        public float TimeTotal;

        void Update() => TimeTotal += Time.deltaTime;
    }

    public class Racer_Detail
    {
        public bool IsPlayer;
        public int RacerStanding;
    }

    public class Racer_Register : MonoBehaviour { }

    public class Race_Camera : MonoBehaviour
    {
        public CameraSettings GameCameraSettings = new CameraSettings();
        public int CurrentView;
        public int ViewCount = 3;

        public void ChangeCamera() => CurrentView = (CurrentView + 1) % ViewCount;
    }

    public class CameraSettings
    {
        public float Distance, Height;
    }
}

namespace RacingGameKit.TouchDrive
{
    public class TouchDriveManager : MonoBehaviour
    {
        public TouchButton ResetButton = new TouchButton();
    }

    public class TouchButton
    {
        public bool _IsPressed;
    }
}

public class RaceUIMobileSample : MonoBehaviour
{
    public static bool wrongroot;
    public float PlayerSpeed;
    public bool ResultsShown, RaceCompleted;

    /// <summary> Minutes (hours first when asked) and seconds with the given decimals, cut not rounded. </summary>
    public string FormatTime(float seconds, bool showHours, int decimals)
    {
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        double scale = Math.Pow(10, decimals), s = Math.Floor(seconds % 60 * scale) / scale;
        string sec = s.ToString(decimals > 0 ? "00." + new string('0', decimals) : "00", CultureInfo.InvariantCulture);
        return showHours ? $"{(int)t.TotalHours:00}:{t.Minutes:00}:{sec}" : $"{(int)t.TotalMinutes:00}:{sec}";
    }

    public void ShowResultsWindow() => ResultsShown = true;
    public void _racecomplete() => RaceCompleted = true;
}

public class RGKCar_Nitro : MonoBehaviour
{
    public static float NitroleftInstance;
    public static float NitroLevel = 1f;
    public static bool blurnitro;
}
