/// <summary>
/// Why a watch button is not available.
/// </summary>
public enum EnumWatchPeopleWindowBtnState
{
    INACTIVED,
    NO_LEVEL,
}
