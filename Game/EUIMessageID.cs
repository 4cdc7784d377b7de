/// <summary>
/// UI events sent as EEventType numbers.
/// </summary>
public enum EUIMessageID
{
    MSG_SINGLELEVEL_ENDGAME,
}
