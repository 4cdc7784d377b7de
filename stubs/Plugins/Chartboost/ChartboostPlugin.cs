// Stand-in for the Chartboost ads SDK (not the SDK): no ad is available, so nothing is shown.
public static class ChartboostPlugin
{
    public static void ShowLocationHomeScreen() { }
    public static void ShowRewardedVideo() { }
    public static void Reset() { }
}
