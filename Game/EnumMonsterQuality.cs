/// <summary>
/// Monster qualities; boss and above are bosses.
/// </summary>
public enum EnumMonsterQuality
{
    boss = 5,
}
