// Stand-in for the ReYun analytics SDK (not the SDK): every call is accepted and nothing is reported.
public static class ReYunPlugin
{
    public static void Init(string appKey, string channelId) { }
    public static void Register(string accountId) { }
    public static void Login(string accountId) { }
    public static void SentEvent(string eventName) { }
}
