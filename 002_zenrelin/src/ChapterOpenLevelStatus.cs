/// <summary>
/// State of a guild dungeon city.
/// </summary>
public enum ChapterOpenLevelStatus
{
    acheived,
    curAchieve,
}
