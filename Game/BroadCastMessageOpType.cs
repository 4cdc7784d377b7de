/// <summary>
/// What to do with a broadcast message.
/// </summary>
public enum BroadCastMessageOpType
{
    ADD_AND_SHOW,
}
