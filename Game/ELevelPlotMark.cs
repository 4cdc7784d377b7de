/// <summary>
/// Marks of level plots.
/// </summary>
public enum ELevelPlotMark
{
    ELPM_OffStage,
}
