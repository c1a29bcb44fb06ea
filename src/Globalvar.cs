using UnityEngine;

/// <summary>
/// Game-wide values carried across scene loads in static fields.
/// </summary>
public static class Globalvar
{
    public static int levelno;
    public static string gamestates;
    public static GameObject car;
    public static int carUpgrade;
    public static bool hideHud;
    public static int currency;
    /// <summary> The saved currency balance of a fresh install. </summary>
    public const int startCurrency = 50000;
    public static int stars;
    public static float camDist;
    public static bool autoBoost;
    public static bool win;
}
