/// <summary>
/// Events sent as EEventType numbers.
/// </summary>
public enum EventEnum
{
    ChatContentComing,
}
