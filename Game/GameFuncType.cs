/// <summary>
/// Game functions sent to the server.
/// </summary>
public enum GameFuncType
{
    GameFuncType_PVE = 1,
}
