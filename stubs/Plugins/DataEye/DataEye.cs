// Stand-in for the DataEye analytics SDK (not the SDK): every call is accepted and nothing is reported.
using System.Collections.Generic;

public enum DCReportMode { DC_DEFAULT, DC_AFTER_LOGIN }

public enum DCTaskType { Main, Branch, Daily, Community, RoleGuide }

public class DCAgent
{
    static readonly DCAgent s_instance = new DCAgent();
    public static DCAgent getInstance() { return s_instance; }
    /// <summary>
    /// Both IDs are discarded and nothing is set up, whereas in the DataEye SDK this call
    /// initializes the agent with them.
    /// </summary>
    public void initWithAppIdAndChannelId(string appId, string channelId) { }
    public static string getUID() { return ""; }
    public static void setDebugMode(bool debug) { }
    public static void setReportMode(DCReportMode mode) { }
    public static void onKillProcessOrExit() { }
}

public static class DCEvent
{
    public static void onEvent(string id) { }
    public static void onEventBeforeLogin(string id, Dictionary<string, string> map, long duration) { }
    public static void onEventDuration(string id, long duration) { }
}

public static class DCAccount
{
    public static void login(string accountId, string gameServer) { }
    public static void logout() { }
    public static void addTag(string tag, string subTag) { }
    public static void setLevel(int level) { }
}

public static class DCTask
{
    public static void begin(string id, DCTaskType type) { }
    public static void complete(string id) { }
    public static void fail(string id, string reason) { }
}

public static class DCLevels
{
    public static void begin(string id) { }
    public static void complete(string id) { }
    public static void fail(string id, string reason) { }
}

public static class DCItem
{
    public static void buyInLevel(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint, string levelId) { }
    public static void consumeInLevel(string itemId, string itemType, int itemCount, string reason, string levelId) { }
}
