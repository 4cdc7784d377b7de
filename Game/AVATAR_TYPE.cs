/// <summary>
/// Avatar kinds sent to the server.
/// </summary>
public enum AVATAR_TYPE
{
    AVATAR_JINGLING,
}
