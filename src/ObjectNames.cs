/// <summary>
/// GameObject names passed to GameObject.Find; the player is looked up under the name Character.
/// </summary>
public class ObjectNames {
    public const string PLAYER = "Character";
    public const string DOG = "Dog";
    public const string GARBAGE_BIN = "GarbageBin";
    public const string AUDIO_MANAGER = "AudioManager";
    public const string MAIN_CAMERA = "MainCamera";
    public const string DEATH_TRIGGER = "DeathTrigger";
}
