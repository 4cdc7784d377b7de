// Stand-in for the XG push-notification SDK (not the SDK): there are no notifications to clean.
public static class XgPush
{
    public static void CleanNotification() { }
}
