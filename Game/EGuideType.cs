/// <summary>
/// Kinds of guide steps.
/// </summary>
public enum EGuideType
{
    e_dialog,
}
