/// <summary>
/// Kinds of chat messages.
/// </summary>
public enum MsgType
{
    Voice = 1,
}
