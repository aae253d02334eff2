/// <summary>
/// Locale keys that map to AudioManager's English and Russian sound arrays.
/// </summary>
public class Localization {
    public const string RUS_LOCAL = "RUS";
    public const string ENG_LOCAL = "EN";
}
