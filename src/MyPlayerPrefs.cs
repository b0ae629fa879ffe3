/// <summary>
/// The PlayerPrefs key names.
/// </summary>
public static class MyPlayerPrefs
{
    public const string grenades = "grenades";
}
