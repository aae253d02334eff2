/// <summary>
/// Names that AudioManager.Play matches against Sound.name in the active array.
/// </summary>
public class Sounds {
    public const string DOG_BARK = "DogBark";
    public const string DOG_CHEW = "DogChew";
    public const string DOG_SNIFFING = "DogSniffing";
    public const string DOG_WHINE = "DogWhine";
    public const string END_LINE = "EndLine";
}
