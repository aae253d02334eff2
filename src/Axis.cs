/// <summary>
/// Input axis name that ControlledCharacter reads with Input.GetAxis.
/// </summary>
public class Axis {
    public const string HORIZONTAL = "Horizontal";
}
