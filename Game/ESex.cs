/// <summary>
/// Sex of a role for its sounds (1 male).
/// </summary>
public enum ESex
{
    EST_Male = 1,
    EST_Female = 2,
}
