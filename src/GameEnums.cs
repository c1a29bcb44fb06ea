/// <summary>
/// Key names of the values saved in PlayerPrefs.
/// </summary>
public static class GameEnums
{
    public const string careerModeUnlockedLevs = "careerModeUnlockedLevs";
    public const string TimeModeUnlockedLevs = "TimeModeUnlockedLevs";
    public const string knockoutModeUnlockedLevs = "knockoutModeUnlockedLevs";
    public const string NoAdsDone = "NoAdsDone";
    public const string car2unlock = "car2unlock";
    public const string car3unlock = "car3unlock";
    public const string car4unlock = "car4unlock";
    public const string car5unlock = "car5unlock";
    public const string car6unlock = "car6unlock";
    public const string car7unlock = "car7unlock";
}
