
/// <summary>
/// Main-city helper of another version: there the guild war hid the main city buttons; here
/// they are not hidden, so there is nothing to open again.
/// </summary>
public static class GameStateHelper
{
    public static void MainCityBtnOpen()
    {
    }
}
