/// <summary>
/// Three adaptation modes numbered 1 to 3, so default(AdaptType), which is 0, matches no member.
/// </summary>
public enum AdaptType
{
    none = 1,
    normal,
    rigid
}
