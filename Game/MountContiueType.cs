/// <summary>
/// What to continue after the mount window.
/// </summary>
public enum MountContiueType
{
    OpenBegin,
    OpenTeamFuben,
}
