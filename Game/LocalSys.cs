/*
 * Works out the build's language from the current SDK platform and offers checks for groups of
 * platforms. The singleton is created lazily and sets its language once, on first access; after
 * that the cached language and folder change only through RestArgsSMT, which must be called again
 * when the SMT language changes. On SMT builds the language comes from the multilingual system, on
 * others from a fixed order of platform tests that falls back to Chinese. Every platform check
 * reads the platform anew; only the language and its folder are cached.
 */
using UnityEngine;

/// <summary>
/// Region and language of the build, worked out from the SDK platform. The language follows the
/// multilingual system on multi-language (SMT) builds.
/// </summary>
public class LocalSys
{
    static LocalSys m_instance;
    public static LocalSys Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LocalSys();
                // Runs once on creation, so Language and m_langFloder are already set on the first
                // access.
                m_instance.RestArgsSMT();
            }
            return m_instance;
        }
    }

    EnumLocalLanguage m_language = EnumLocalLanguage.zn;
    /// <summary>
    /// Written only by RestArgsSMT, as the enum name of the language.
    /// </summary>
    public string m_langFloder = "";
    public int MainUIBottomWidth = 0;
    /// <summary>
    /// Local currency per yuan of the price tables.
    /// </summary>
    public double LocalChargeRate = 1;

    public EnumLocalLanguage Language
    {
        get { return m_language; }
    }

    static ENUM_SDK_PLATFORM Platform
    {
        get { return TortadorVersion.Instance.GetCurrentSdkPlatform(); }
    }

    /// <summary>
    /// True when the current platform is one of the given values; Array.IndexOf returns -1 when it
    /// is absent.
    /// </summary>
    static bool Is(params ENUM_SDK_PLATFORM[] platforms)
    {
        return System.Array.IndexOf(platforms, Platform) >= 0;
    }

    /// <summary>
    /// Sets the language and its resource folder again, after the SMT language changed.
    /// </summary>
    public void RestArgsSMT()
    {
        // The first matching test wins, and a platform in none of the groups gets Chinese (zn).
        if (IsSMT())
        {
            // The multilingual system's number is cast straight to EnumLocalLanguage, so the two
            // must use the same numbering.
            m_language = (EnumLocalLanguage)MultilingualSys.Instance.GetLang();
        }
        else if (IsArab || IsME) m_language = EnumLocalLanguage.arab;
        else if (IsTurkey) m_language = EnumLocalLanguage.tr;
        else if (IsRussia()) m_language = EnumLocalLanguage.ru;
        else if (IsKorean) m_language = EnumLocalLanguage.kr;
        else if (IsMIRALIO) m_language = EnumLocalLanguage.vi;
        else if (IsTw) m_language = EnumLocalLanguage.tw;
        else if (Is(ENUM_SDK_PLATFORM.ESP_JP_iOS, ENUM_SDK_PLATFORM.ESP_JP_Android)) m_language = EnumLocalLanguage.jp;
        else if (Is(ENUM_SDK_PLATFORM.ESP_OverSea_IOSpain, ENUM_SDK_PLATFORM.ESP_OverSea_ANDSpain)) m_language = EnumLocalLanguage.es;
        else if (IsOverSeaEnglish() || IsHuaWeiOverSea()) m_language = EnumLocalLanguage.en;
        else m_language = EnumLocalLanguage.zn;
        // The folder name is the enum name, e.g. ru on the Russian builds.
        m_langFloder = m_language.ToString();
    }

    public bool IsSMT()
    {
        return Is(ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP, ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP,
            ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS, ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP);
    }

    public bool IsArab
    {
        get { return Is(ENUM_SDK_PLATFORM.ESP_Arab_IOS, ENUM_SDK_PLATFORM.ESP_Arab_Google); }
    }

    public bool IsME
    {
        get { return Is(ENUM_SDK_PLATFORM.ESP_ME_IOS, ENUM_SDK_PLATFORM.ESP_ME_Google); }
    }

    public bool IsTurkey
    {
        get { return Is(ENUM_SDK_PLATFORM.ESP_TuErQi_IOS, ENUM_SDK_PLATFORM.ESP_TuErQi_Google); }
    }

    public bool IsKorean
    {
        get
        {
            return Is(ENUM_SDK_PLATFORM.ESP_Korean_Google, ENUM_SDK_PLATFORM.ESP_Korean_Naver, ENUM_SDK_PLATFORM.ESP_Korean_Tstore,
                ENUM_SDK_PLATFORM.ESP_Korean_ios, ENUM_SDK_PLATFORM.ESP_Korea_kakao);
        }
    }

    public bool IsMIRALIO
    {
        get { return Is(ENUM_SDK_PLATFORM.ESP_MIRALIO_android, ENUM_SDK_PLATFORM.ESP_MIRALIO_ios, ENUM_SDK_PLATFORM.ESP_VTCVN_ios); }
    }

    public bool IsTw
    {
        get
        {
            return Is(ENUM_SDK_PLATFORM.ESP_p1767ios, ENUM_SDK_PLATFORM.ESP_p1767, ENUM_SDK_PLATFORM.ESP_p1767_mc,
                ENUM_SDK_PLATFORM.ESP_p1767_gp2, ENUM_SDK_PLATFORM.ESP_p1767_gp3, ENUM_SDK_PLATFORM.ESP_p1767_gp4);
        }
    }

    public bool IsRussia()
    {
        return Is(ENUM_SDK_PLATFORM.ESP_Russia_IOS, ENUM_SDK_PLATFORM.ESP_Russia_Android);
    }

    public bool IsHuaWeiOverSea()
    {
        return Is(ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei);
    }

    /// <summary>
    /// Flexion is also part of the IsOverSeaEnglish group, so it gets English resources.
    /// </summary>
    public bool ISFlexion()
    {
        return Is(ENUM_SDK_PLATFORM.ESP_OverSea_Flexion);
    }

    public bool IsOverSeaEnglish()
    {
        return Is(ENUM_SDK_PLATFORM.ESP_OverSea_IOS, ENUM_SDK_PLATFORM.ESP_OverSea_Google, ENUM_SDK_PLATFORM.ESP_OverSea_Flexion,
            ENUM_SDK_PLATFORM.ESP_OverSea_SamSung);
    }

    /// <summary>
    /// Same set as IsOverSeaEnglish, but it tests the given platform instead of the current one.
    /// </summary>
    public bool IsOverSeaEN(ENUM_SDK_PLATFORM platform)
    {
        return platform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS || platform == ENUM_SDK_PLATFORM.ESP_OverSea_Google
            || platform == ENUM_SDK_PLATFORM.ESP_OverSea_Flexion || platform == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung;
    }

    /// <summary>
    /// Europe and America: the English and Spanish overseas builds.
    /// </summary>
    public bool Is_OverSea_EU_AM()
    {
        return IsOverSeaEnglish() || Is(ENUM_SDK_PLATFORM.ESP_OverSea_IOSpain, ENUM_SDK_PLATFORM.ESP_OverSea_ANDSpain);
    }

    /// <summary>
    /// Every build published outside mainland China.
    /// </summary>
    public bool IsOverSea()
    {
        // Relies on enum order: every value from ESP_p1767 up to, but not including, ESP_MSDK_dzcf
        // counts as overseas, so adding a platform inside that range makes it overseas. && binds
        // tighter than ||, so ESP_p1767ios is an alternative tested on its own.
        return (int)Platform >= (int)ENUM_SDK_PLATFORM.ESP_p1767 && (int)Platform < (int)ENUM_SDK_PLATFORM.ESP_MSDK_dzcf
            || Platform == ENUM_SDK_PLATFORM.ESP_p1767ios;
    }

    public bool IsChinaChannel()
    {
        return !IsOverSea();
    }

    /// <summary>
    /// Whether the resources in use are the Chinese ones.
    /// </summary>
    public bool CheckISChineseRess()
    {
        // RestArgsSMT never assigns oscn directly; it can only come from the SMT language cast.
        return m_language == EnumLocalLanguage.zn || m_language == EnumLocalLanguage.oscn;
    }

    public bool CheckIsPrePublish()
    {
        return TortadorVersion.Instance.CheckIsPrePublish();
    }

    /// <summary>
    /// Android builds ask for runtime permissions.
    /// </summary>
    public bool IfNeedReqPermission()
    {
        // Checks the running player, not the SDK platform, so it is true on any Android build
        // whatever its channel.
        return Application.platform == RuntimePlatform.Android;
    }
}
