/*
 * Receives the string payloads of SDK login and purchase callbacks and routes them by the current
 * SDK platform. The platform is read from TortadorVersion on every call. Each handler tests the
 * platform in a fixed order, and the first matching branch wins. A login replaces or updates the
 * data object of the matching SDK. A purchase is parsed by that SDK's data object and passed to
 * whichever CIAPSys method the platform uses.
 */
using System;
using UnityEngine;

/// <summary>
/// Static holder of the per-SDK data objects. GameRoot hands it the login and purchase callbacks
/// that the native SDKs send by name; purchase results go on to CIAPSys.
/// </summary>
public class CSDKData
{
    /// <summary>
    /// Used both for guest checks and as the purchase parser for the LantaVex platforms and for any
    /// platform no other branch matches.
    /// </summary>
    public static LantaVexUserData m_LantaVexSDKData = new LantaVexUserData();
    public static OverSeaData m_overSeaData = new OverSeaData();
    public static CMSDKData m_MSDKData = new CMSDKData();
    public static VTCSDKData m_miralioSDKData = new VTCSDKData();
    public static meizuSDKData m_meizuSDKData = new meizuSDKData();
    public static jinliSDKData m_jinliSDKData = new jinliSDKData();
    public static HuaWeiosSDKData m_huaWeiOSData = new HuaWeiosSDKData();
    public static SMTGVSdkData m_SMTGVData = new SMTGVSdkData();
    public static p1767SDKData m_p1767SDKData = new p1767SDKData();
    /// <summary>
    /// True after a login on one of the IsMSDK platforms; SDKLogout sets it back to false.
    /// </summary>
    public static bool m_MSDKLoginDone = false;

    static ENUM_SDK_PLATFORM Plat
    {
        get { return TortadorVersion.Instance.GetCurrentSdkPlatform(); }
    }

    static bool In(params ENUM_SDK_PLATFORM[] ls)
    {
        // True when the current platform is one of the arguments; with no arguments it is always
        // false.
        return Array.IndexOf(ls, Plat) >= 0;
    }

    static bool IsMSDK()
    {
        return In(ENUM_SDK_PLATFORM.ESP_YingyongBao, ENUM_SDK_PLATFORM.ESP_MSDK_DFWS, ENUM_SDK_PLATFORM.ESP_MSDK_byz,
            ENUM_SDK_PLATFORM.ESP_MSDK_bayws, ENUM_SDK_PLATFORM.ESP_MSDK_byzhan, ENUM_SDK_PLATFORM.ESP_MSDK_dfzr,
            ENUM_SDK_PLATFORM.ESP_MSDK_banyws, ENUM_SDK_PLATFORM.ESP_MSDK_dzcf, ENUM_SDK_PLATFORM.ESP_MSDK_dsfm,
            ENUM_SDK_PLATFORM.ESP_MSDK_dzfml, ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt, ENUM_SDK_PLATFORM.ESP_MSDK_dzcs,
            ENUM_SDK_PLATFORM.ESP_MSDK_qtzb, ENUM_SDK_PLATFORM.ESP_MSDK_dxt, ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL,
            ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB);
    }

    /// <summary>
    /// The login callback's fields go into the data object of the current platform.
    /// </summary>
    public static void HandleLoginSuc(string str)
    {
        // MSDK platforms are tested first, so the LocalSys checks below only decide for platforms
        // outside that list. A platform matching no branch leaves every data object unchanged.
        if (IsMSDK())
        {
            m_MSDKData = new CMSDKData(str);
            m_MSDKLoginDone = true;
        }
        else if (In(ENUM_SDK_PLATFORM.ESP_meizu)) m_meizuSDKData = new meizuSDKData(str);
        else if (In(ENUM_SDK_PLATFORM.ESP_jinli)) m_jinliSDKData = new jinliSDKData(str);
        else if (LocalSys.Instance.IsHuaWeiOverSea()) m_huaWeiOSData.SetSDKData(str);
        else if (LocalSys.Instance.IsSMT()) m_SMTGVData = new SMTGVSdkData(str);
        else if (LocalSys.Instance.IsTw) m_p1767SDKData = new p1767SDKData(str);
        else if (LocalSys.Instance.IsMIRALIO) m_miralioSDKData = new VTCSDKData(str);
        else if (LocalSys.Instance.IsOverSea()) m_overSeaData.SetOverSeaData(str);
    }

    public static void LoginFail(string str)
    {
        // A failed login is only logged; no data object is changed.
        Debug.Log("SDK login fail: " + str);
    }

    public static bool IsGuestLogin()
    {
        return m_LantaVexSDKData.m_isGuest;
    }

    /// <summary>
    /// The SDK answer ("1..." paid, "0" not) is read by the current platform's data object, and
    /// CIAPSys goes on with the success or failure of the purchase.
    /// </summary>
    public static void HandlePurchase(string cbstr)
    {
        CIAPSys iap = CIAPSys.Instance;
        if (iap == null)
        {
            // Without a CIAPSys instance the purchase answer is dropped unread.
            return;
        }
        if (IsMSDK()) iap.HandleBuyIAPCB(m_MSDKData.HandlePurchase(cbstr));
        else if (In(ENUM_SDK_PLATFORM.ESP_LantaVex, ENUM_SDK_PLATFORM.ESP_IOSRongYao, ENUM_SDK_PLATFORM.ESP_LantaVexHD,
            ENUM_SDK_PLATFORM.ESP_JP_iOS)) iap.HandleBuyIAPCB(m_LantaVexSDKData.HandlePurchase(cbstr));
        else if (LocalSys.Instance.IsTw) iap.HandleBuyIAPCB(m_p1767SDKData.HandlePurchase(cbstr));
        else if (LocalSys.Instance.IsMIRALIO) iap.HandleBuyIAPCB(m_miralioSDKData.HandlePurchase(cbstr));
        else if (In(ENUM_SDK_PLATFORM.ESP_OverSea_IOS, ENUM_SDK_PLATFORM.ESP_Arab_IOS, ENUM_SDK_PLATFORM.ESP_ME_IOS,
            ENUM_SDK_PLATFORM.ESP_TuErQi_IOS, ENUM_SDK_PLATFORM.ESP_Russia_IOS))
            iap.HandleBuyIAPCB(m_overSeaData.HandlePurchase(cbstr));
        else if (LocalSys.Instance.IsHuaWeiOverSea()) iap.CheckBuySdkInfo(m_huaWeiOSData.HandlePurchase(cbstr));
        else if (LocalSys.Instance.IsSMT()) iap.CheckBuySdkInfo(SMT_GVSDKSys.HandlePurchase(cbstr));
        else if (LocalSys.Instance.IsOverSea()) iap.HandleBuyOverSeaAdIabCB(m_overSeaData.HandlePurchase(cbstr));
        else if (In(ENUM_SDK_PLATFORM.ESP_meizu)) iap.CheckBuySdkInfo(m_meizuSDKData.HandlePurchase(cbstr));
        else if (In(ENUM_SDK_PLATFORM.ESP_jinli)) iap.CheckBuySdkInfo(m_jinliSDKData.HandlePurchase(cbstr));
        else iap.HandleBuyIAPCB(m_LantaVexSDKData.HandlePurchase(cbstr));
    }

    public static void SDKLogout()
    {
        // Only the MSDK flag and the overseas and HuaWei overseas data are reset; the other data
        // objects keep their last login.
        m_MSDKLoginDone = false;
        m_overSeaData.LogOutReset();
        m_huaWeiOSData.LogOut();
    }

    // Role reports and push tags go to SDKs that are not on this player.
    public static void SDKExtDataInfo(string type = "")
    {
    }

    public static void XgRegisterPush()
    {
    }

    public static void SetXgPushTag(string tag)
    {
    }

    public static void DeleteXgPushTag(string tag)
    {
    }
}
