// Stand-in for the Game Center sign-in bridge (not Game Center): sign-in is not available.
public class GameCenterHandler
{
    public static readonly GameCenterHandler Instance = new GameCenterHandler();
    public void AuthenticatedCheckRes(string result) { }
}
