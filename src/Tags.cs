/// <summary>
/// Tag strings compared with colliders' tags in trigger callbacks.
/// </summary>
public class Tags {
    public const string PLAYER = "Player";
    public const string GARBAGE_BIN = "GarbageBin";
}
