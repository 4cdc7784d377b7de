/// <summary>
/// Base of the chat input bars (text and voice): the input kind and the world chat cooldown,
/// shared by every bar.
/// </summary>
public class ChatInputBase
{
    protected enum InputType
    {
        TEXT,
        VOICE,
    }

    // When the message being sent was sent, for the cooldown below.
    protected long curTime;
    // When the last world chat message was accepted.
    protected static long m_lastWorldChtSendTime;
}
