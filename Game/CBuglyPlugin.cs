/// <summary>
/// Bugly crash reporting on Android. The Bugly SDK is not on this player, so nothing is reported.
/// </summary>
public class CBuglyPlugin
{
    public static void Init(string appId)
    {
    }
}
