/// <summary>
/// Holds the PlayerPrefs key names for the current level, the highest level and the highest
/// completed level.
/// </summary>
public class Global
{
    public static string _pf_current_level = "current_level";
    public static string _pf_max_level = "max_level";
    public static string _pf_max_level_complete = "max_level_complete";
}
