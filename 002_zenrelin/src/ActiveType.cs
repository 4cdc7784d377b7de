/// <summary>
/// Kinds of activities.
/// </summary>
public enum ActiveType
{
    Expedition,
}
