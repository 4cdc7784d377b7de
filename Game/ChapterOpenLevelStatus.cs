/// <summary>
/// State of a guild dungeon city, as the server numbers it (1 opened and under attack, 2 taken).
/// </summary>
public enum ChapterOpenLevelStatus
{
    acheived = 1,
    curAchieve = 2,
}
