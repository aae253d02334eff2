/// <summary>
/// Animator names: a float and a bool parameter, layer names resolved with GetLayerIndex, and state
/// names passed to Animator.Play or checked with IsName.
/// </summary>
public class AnimatorParameters {
    public const string VELOCITY_X = "VelocityX";
    public const string IS_SEARCHING = "IsSearching";
    public const int DEFAULT_LAYER = -1;
    public const string PLAYER_MAIN_LAYER = "PlayerMain";
    public const string DOG_MAIN_LAYER = "DogMain";
    public const string ALLIE_MAIN_LAYER = "AllieMain";
    public const string IDLE_STATE = "Idle";
    public const string WALK_STATE = "Walk";
    public const string PAIN_STATE = "Pain";
    public const string FOUNDING_STATE = "Founding";
    public const string DEATH_STATE = "Death";
    public const string EAT_STATE = "Eat";
    public const string BARK_STATE = "Bark";
}
