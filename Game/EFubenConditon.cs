/// <summary>
/// Star conditions of a dungeon.
/// </summary>
public enum EFubenConditon
{
    EFC_KillAllOrHalfHP,
    EFC_MeetNoDeath,
    EFC_ThreeHeroAllOk,
}
