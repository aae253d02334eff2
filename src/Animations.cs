/// <summary>
/// Holds the animator state names that PlayerMovement passes to Animator.Play.
/// </summary>
public class Animations
{
    public const string PLAYER_IDLE = "PlayerIdleAnimation";
    public const string PLAYER_WALK = "PlayerWalkAnimation";
}
