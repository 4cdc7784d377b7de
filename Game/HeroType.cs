/// <summary>
/// Hero kinds; UITypeCount is their count.
/// </summary>
public enum HeroType
{
    UITypeCount,
}
