/// <summary>
/// Counts of the guild dungeon chapters.
/// </summary>
public enum ChapterType
{
    mc_chapterCityNum,
    mc_cityStartStage,
    mc_maxCityNum,
}
