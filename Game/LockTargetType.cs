/// <summary>
/// How the player turns to its target.
/// </summary>
public enum LockTargetType
{
    NumAccurateRotation,
    RootOrTarget,
    Target,
}
