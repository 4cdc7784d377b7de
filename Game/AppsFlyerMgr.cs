/*
 * Reports game analytics to the AppsFlyer SDK, but only on the eleven SDK platforms listed in
 * CheckNeedAppFlyer, and every public entry point returns early on any other platform.
 * AFSetAppsFlyerKeyInit sets up the SDK for the current platform, and AFSetCurrencyCode attaches
 * the currency and the account UID. Later calls send events through trackRichEvent. AFEvent uses
 * the enum member's name as the event name, pairs the caller's arguments with the keys GetEventKey
 * lists for that event, and adds server, uid and rid to every event except beforelogin. Purchases
 * go through AFPurchaseEvent, which has its own fixed key set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class AppsFlyerMgr
{
    /// <summary>
    /// Member names are sent as the event name through ToString, so renaming a member changes the
    /// reported event. Values count up from 0, and the explicit values from 18 onward continue that
    /// count, so no two names share a number.
    /// </summary>
    public enum AppsFlyerEvent
    {
        none,
        normalstage,
        shurastage,
        levelup,
        select_avator,
        normalgacha,
        raregacha,
        unlock_skill,
        unlock_giftbox,
        sale_ryubistore,
        tutorial_complete,
        create,
        join,
        left,
        getvip,
        pvp,
        login,
        beforelogin,
        AF_SCHOOL_OUT = 18,
        EVENT_NAME_LOTTERY = 19,
        EVENT_NAME_LOTTERY_CRYSTAL = 20,
        JoinGuild = 21,
        LeaveGuild = 22,
        VipLevelUp = 23,
        ev_grampon_unlock_feature = 24,
    }

    //追踪事件日志文件系统名称
    private static string m_eventCacheSysName = "AppsFly";
    //dev key
    const string m_strAFdevKey = "YOUR_APPSFLYER_DEV_KEY";
    /// <summary>
    /// 渠道使用AppsFlyer
    /// </summary>
    public static bool IsUseAppsFlyer()
    {
        return CheckNeedAppFlyer();
    }
    /// <summary>
    /// 设置AppsFlyer初始化需要的key：包体id或appid，AppsFlyer加载联系人信息
    /// </summary>
    public static void AFSetAppsFlyerKeyInit()
    {
        if (!IsUseAppsFlyer())
            return;
        // iOS platforms take this path. After the key and app ID are set, it fetches conversion
        // data and records an app launch straight away.
        Action<string> initFun = (appID) => {
            AppsFlyer.setAppsFlyerKey(m_strAFdevKey);
            AppsFlyer.setIsDebug(false);
            AppsFlyer.setAppID(appID);
            AppsFlyer.getConversionData();//标记首装，联系广告进行归因 
            AppsFlyer.trackAppLaunch();//标记已启动事件
        };
        // Google, Samsung and Android platforms take this path instead. It records no launch and
        // asks the SDK to deliver conversion results to the named callback object and its success
        // and error methods.
        Action<string> aFLoad = (bundleID) => {
            AppsFlyer.setAppsFlyerKey(m_strAFdevKey);
            AppsFlyer.setIsDebug(false);
            AppsFlyer.setAppID(bundleID);
            AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
        };

        //初始化AppsFlyer
        ENUM_SDK_PLATFORM currSdk = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // Each platform that CheckNeedAppFlyer accepts has a case here, so no accepted platform is
        // left unconfigured. The string passed is the app or bundle ID for that platform.
        switch (currSdk)
        {
            case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
                initFun("APPSFLYER_APP_ID_OVERSEA_IOS");
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_Google:
                aFLoad("APPSFLYER_BUNDLE_ID_OVERSEA_GOOGLE");
                break;
            case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
                initFun("APPSFLYER_APP_ID_ARAB_IOS");
                break;
            case ENUM_SDK_PLATFORM.ESP_ME_IOS:
                initFun("APPSFLYER_APP_ID_ME_IOS");
                break;
            case ENUM_SDK_PLATFORM.ESP_Arab_Google:
                aFLoad("APPSFLYER_BUNDLE_ID_ARAB_GOOGLE");
                break;
            case ENUM_SDK_PLATFORM.ESP_ME_Google:
                aFLoad("APPSFLYER_BUNDLE_ID_ME_GOOGLE");
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_SamSung:
                aFLoad("APPSFLYER_BUNDLE_ID_OVERSEA_SAMSUNG");
                break;
            case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
                initFun("APPSFLYER_APP_ID_TURKEY_IOS");
                break;
            case ENUM_SDK_PLATFORM.ESP_TuErQi_Google:
                aFLoad("APPSFLYER_BUNDLE_ID_TURKEY_GOOGLE");
                break;
            case ENUM_SDK_PLATFORM.ESP_Russia_Android:
                aFLoad("APPSFLYER_BUNDLE_ID_RUSSIA_ANDROID");
                break;
            case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
                initFun("APPSFLYER_APP_ID_RUSSIA_IOS");
                break;
        }
    }
    /// <summary>
    /// 记录玩家信息
    /// </summary>
    public static void RecordUserInfo()
    {
        if (!IsUseAppsFlyer())
            return;
        // Login has no keys in GetEventKey, so it takes no extra arguments, and only serverID, uid
        // and rid are sent.
        AFEvent(AppsFlyerEvent.login);
    }
    /// <summary>
    /// 设置玩家uid和服务器
    /// </summary>
    public static void AFSetCurrencyCode()
    {
        if (!IsUseAppsFlyer())
            return;
       //必要
       //前两个必须设置，否则确认收入的时候报错
        AppsFlyer.setCurrencyCode("USD");//必要参数
        // The value is CAccMgr's UID at the moment of the call, converted to text.
        AppsFlyer.setCustomerUserID(CAccMgr.Instance.UID.ToString());//玩家它自己的服务器的ID
    }

    /// <summary>
    /// 支付成功上报
    /// </summary>
    /// <param name="strRev"></param>
    /// <param name="strRID"></param>
    /// <param name="strZoneID"></param>
    /// <param name="strQul"></param>
    /// <param name="strProduct"></param>
    public static void AFPurchaseEvent(string strRev,string strRID,string strZoneID,string strQul,string strProduct)
    {
        if (!IsUseAppsFlyer())
            return;
        // All values are passed on as the caller's strings unchanged, so the caller formats
        // revenue and quantity. Currency is always USD, matching AFSetCurrencyCode, and uid is
        // read from the account rather than taken as an argument.
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_currency", "USD");
        eventValues.Add("af_revenue", strRev);
        eventValues.Add("af_quantity", strQul);
        eventValues.Add("rid", strRID);
        eventValues.Add("serverID", strZoneID);
        eventValues.Add("uid", CAccMgr.Instance.UID.ToString());
        eventValues.Add("product_id", strProduct);
        AppsFlyer.trackRichEvent("af_purchase", eventValues);
    }
    /// <summary>
    /// 获取事件上报需要的关键字
    /// </summary>
    /// <param name="eventName"></param>
    /// <returns></returns>
    public static List<string> GetEventKey(AppsFlyerEvent eventName)
    {
        // Returns an empty list rather than null when AppsFlyer is off. Events without a case
        // below, such as none, login, beforelogin, tutorial_complete and the explicitly numbered
        // members, also get an empty list.
        if (!IsUseAppsFlyer())
            return new List<string>();
        List<string> eventList = new List<string>();
        // List order is the order in which AFEvent reads its arguments. For example, create, join
        // and left expect the guild id first and then the guild name.
        switch (eventName)
        {
            case AppsFlyerEvent.normalstage:
            case AppsFlyerEvent.shurastage:
                eventList.Add("stage");
                break;
            case AppsFlyerEvent.levelup:
                eventList.Add("level");
                break;
            case AppsFlyerEvent.select_avator:
                eventList.Add("avator");
                break;
            case AppsFlyerEvent.normalgacha:
            case AppsFlyerEvent.raregacha:
                eventList.Add("gache_type");
                break;
            case AppsFlyerEvent.unlock_skill:
                eventList.Add("skill");
                break;
            case AppsFlyerEvent.unlock_giftbox:
                eventList.Add("giftbox");
                break;
            case AppsFlyerEvent.create:
            case AppsFlyerEvent.join:
            case AppsFlyerEvent.left:
                eventList.Add("guildid");
                eventList.Add("guildname");
                break;
            case AppsFlyerEvent.getvip:
                eventList.Add("vip");
                break;
            case AppsFlyerEvent.pvp:
                eventList.Add("type");
                break;
        }
        return eventList;
    }

    /// <summary>
    /// Fills the event's keys from pas by position and sends the result. For levelup with pas
    /// {"12"}, the payload is level=12 plus serverID, uid and rid.
    /// </summary>
    public static void AFEvent(AppsFlyerEvent strName, params string[] pas)
    {
        if (!IsUseAppsFlyer())
            return;

        List<string> strEventkeys = GetEventKey(strName);
        int paramNumIndex = 0;
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        foreach (string eventKey in strEventkeys)
        {
            // A missing argument leaves its key out of the payload and logs one error per such
            // key. The index still advances, so every later key also counts as missing.
            if (paramNumIndex < pas.Length)
            {
                eventValues.Add(eventKey, pas[paramNumIndex]);
            }
            else
            {
                Debug.LogError("AFEvent " + strName.ToString() + "less params");
            }
            paramNumIndex++;
        }
        // At this point eventValues holds one entry per matched argument, so surplus arguments
        // show up as a larger pas length. With two keys and three arguments, 3 > 2 logs an error
        // and the third value is dropped.
        if (pas.Length > eventValues.Count)
        {
            Debug.LogError("AFEvent " + strName.ToString() + "too much params");
        }
        // beforelogin skips the defaults, so it reads neither the current zone node nor the
        // account. Every other event reads both.
        if (strName != AppsFlyerEvent.beforelogin)
        {
            //默认参数
            eventValues.Add("serverID", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid.ToString());
            // These default keys must not appear in GetEventKey, because Dictionary.Add throws on
            // a duplicate key.
            eventValues.Add("uid", CAccMgr.Instance.UID.ToString());
            eventValues.Add("rid", CAccMgr.Instance.RID.ToString());
        }
        // The event name is the enum member's name, for example raregacha.
        AppsFlyer.trackRichEvent(strName.ToString(), eventValues);
    }
    /// <summary>
    /// 检测是否需要使用AppFlyer
    /// </summary>
    /// <returns></returns>
    public static bool CheckNeedAppFlyer()
    {
        // This gate is used by every public method, so any platform missing from this list turns
        // off all AppsFlyer calls.
        ENUM_SDK_PLATFORM currSdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        return (
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_Google ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_Google ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_IOS ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_Google ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_IOS ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_Google ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_IOS ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_Android ||
            currSdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_IOS
            );
    }
}
