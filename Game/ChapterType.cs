/// <summary>
/// Counts of the guild dungeon chapters.
/// </summary>
public enum ChapterType
{
    mc_chapterCityNum = 3,
    mc_cityStartStage = 1,
    mc_maxCityNum = 2,
}
