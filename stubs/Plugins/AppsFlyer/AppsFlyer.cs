// Stand-in for the AppsFlyer attribution SDK (not the SDK): every call is accepted and nothing is tracked.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key) { }
    public static void setIsDebug(bool debug) { }
    public static void setAppID(string appId) { }
    public static void getConversionData() { }
    public static void trackAppLaunch() { }
    public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod) { }
    public static void setCurrencyCode(string currency) { }
    public static void setCustomerUserID(string id) { }
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}
