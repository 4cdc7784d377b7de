/*
 * Holds one lazily made instance of the build's platform, app name, channel, pre-publish flag and
 * version strings, read once by the constructor from a key=value file in the streaming assets. The
 * platform checks only compare those fields, and version strings become comparable numbers with
 * two decimal digits per part. The activity, pop-up and questionnaire state the player has seen
 * lives in PlayerPrefs. Pop-up versions are first staged in memory and reach PlayerPrefs only when
 * StoreActivityPopVersion runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Build settings: SDK platform, app name, channel and versions. They come from the plain file
/// TortadorVersion.cf (key=value lines) in the streaming assets; without it, the debug/PC
/// platform. Also keeps the activity, notice and questionnaire versions the player has seen.
/// </summary>
public class TortadorVersion
{
    static TortadorVersion m_instance;
    /// <summary>
    /// Made on the first read; every later read returns the same object, so the file is read once
    /// per run.
    /// </summary>
    public static TortadorVersion Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new TortadorVersion();
            }
            return m_instance;
        }
    }

    public bool m_isPrePublish = false;
    /// <summary>
    /// The debug platform stays in force when the file is missing or has no platform line.
    /// </summary>
    ENUM_SDK_PLATFORM m_platform = ENUM_SDK_PLATFORM.ESP_Debug;
    EnumAppName m_appName = EnumAppName.xgame;
    int m_channel;
    /// <summary>
    /// Indexed by VersionType and sized by its Max member; an entry stays null until it is set.
    /// </summary>
    string[] m_versions = new string[(int)VersionType.Max];
    string m_packageDesc = "";
    string m_packageUrl = "";
    int m_netActivityVersion;
    Dictionary<int, int> m_activityPopVersions = new Dictionary<int, int>();
    bool m_customServiceResponed;

    TortadorVersion()
    {
        // Set before the file is read, so a package_version line overrides it; it is kept when the
        // file is missing.
        m_versions[(int)VersionType.PackageVersion] = Constants.APP_VERSION;
        string path = Application.streamingAssetsPath + "/TortadorVersion.cf";
        if (!File.Exists(path))
        {
            return;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            // Splits on every '=', so a line with no '=' or with a second one has a length other
            // than 2 and is skipped.
            string[] kv = line.Split('=');
            if (kv.Length != 2)
            {
                continue;
            }
            string value = kv[1].Trim();
            switch (kv[0].Trim())
            {
                // Enum.Parse and int.Parse throw on an unknown name or a non-number, which ends
                // the constructor and so the first Instance read.
                case "platform": m_platform = (ENUM_SDK_PLATFORM)Enum.Parse(typeof(ENUM_SDK_PLATFORM), value); break;
                case "app_name": m_appName = (EnumAppName)Enum.Parse(typeof(EnumAppName), value); break;
                case "channel": m_channel = int.Parse(value); break;
                case "package_version": m_versions[(int)VersionType.PackageVersion] = value; break;
                // Only the exact lowercase text true turns pre-publish on; any other value turns
                // it off.
                case "pre_publish": m_isPrePublish = value == "true"; break;
            }
        }
    }

    /// <summary>
    /// The platform in force: the debug platform when pre_config forces it.
    /// </summary>
    public ENUM_SDK_PLATFORM GetCurrentSdkPlatform()
    {
        return Constants.FORCE_DEBUG_PLATFORM ? ENUM_SDK_PLATFORM.ESP_Debug : m_platform;
    }

    /// <summary>
    /// The platform the package was built for, whatever pre_config says.
    /// </summary>
    public ENUM_SDK_PLATFORM GetClientCurSdkPlatform()
    {
        return m_platform;
    }

    public ENUM_SDK_PLATFORM GetPublishSDKPlatform()
    {
        return m_platform;
    }

    public EnumAppName GetAppNameEnum()
    {
        return m_appName;
    }

    public string GetAppName()
    {
        return m_appName.ToString();
    }

    public string getMSDKPlatformName()
    {
        return m_platform.ToString();
    }

    public int GetLantaVexChannel()
    {
        return m_channel;
    }

    public bool CheckIsLantaVexSDK()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_LantaVex || m_platform == ENUM_SDK_PLATFORM.ESP_LantaVexHD;
    }

    public bool UseMileraSDK(ENUM_SDK_PLATFORM platform)
    {
        // Tests the platform passed in, not the one read from the file.
        return platform == ENUM_SDK_PLATFORM.ESP_MileRa_IOS || platform == ENUM_SDK_PLATFORM.ESP_MileRa_Android
            || platform == ENUM_SDK_PLATFORM.ESP_Quick_MileRa;
    }

    public bool CheckIsPrePublish()
    {
        return m_isPrePublish;
    }

    public bool IsOverSeaNotPrePublish()
    {
        // Combines LocalSys's oversea flag with the file's pre_publish setting.
        return LocalSys.Instance.IsOverSea() && !m_isPrePublish;
    }

    public bool CheckIS_OverSea_IOS()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS;
    }

    public bool CheckIS_OverSea_Google()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_OverSea_Google;
    }

    public bool CheckIS_OverSea()
    {
        return CheckIS_OverSea_IOS() || CheckIS_OverSea_Google();
    }

    public bool CheckIsOverSeaiOS()
    {
        // Unlike CheckIS_OverSea_IOS, this also counts the Chinese iOS oversea platform.
        return m_platform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS || m_platform == ENUM_SDK_PLATFORM.ESP_OverSea_IOSChinese;
    }

    public bool CheckIsOverSeaCN()
    {
        return m_appName == EnumAppName.xgame_oversea_cn;
    }

    public bool CheckIsYYB_ZDL()
    {
        // Needs both the platform and the app name from the file to match.
        return m_platform == ENUM_SDK_PLATFORM.ESP_YingyongBao && m_appName == EnumAppName.xgame_yyb;
    }

    public bool CheckISEZFUNChanel()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY || m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IOS
            || m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY || m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB;
    }

    public bool CheckIsIPay_BY_UC()
    {
        // The channel is compared with a platform enum value cast to int, so channel numbers share
        // that enum's numbering.
        return m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY && m_channel == (int)ENUM_SDK_PLATFORM.ESP_UC;
    }

    public bool CheckIsIPay_BY_JRTT()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY && m_channel == (int)ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt;
    }

    public bool CheckIsIPay_BY_AQY()
    {
        return m_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY && m_channel == (int)ENUM_SDK_PLATFORM.ESP_pps;
    }

    public bool CheckIsGuanWangDFZR()
    {
        // Also true when the file gave no channel line, since m_channel starts at 0.
        return m_platform == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr && m_channel == 0;
    }

    /// <summary>
    /// The app and resource versions are Constants' (which GameRoot.PrintConfig reads from the
    /// updated ResClientImportValueList) until the update sets them.
    /// </summary>
    public string GetVersion(VersionType type)
    {
        // Only App and Resource fall back to Constants; any other unset type returns null.
        if (m_versions[(int)type] == null && (type == VersionType.App || type == VersionType.Resource))
        {
            return type == VersionType.App ? Constants.APP_VERSION : Constants.RESS_VERSION;
        }
        return m_versions[(int)type];
    }

    public void SetVersion(VersionType type, string version)
    {
        m_versions[(int)type] = version;
    }

    /// <summary>
    /// "a.b.c" as a number to compare: 3.2.1 gives 30201.
    /// </summary>
    public int GetVersion(string version)
    {
        return StaticGetVersion(version);
    }

    public static int StaticGetVersion(string version)
    {
        // Always three parts of two decimal digits each: "1.2" reads as 1.2.0 and gives 10200, and
        // parts after the third are ignored. A part of 100 or more runs into the part before it,
        // so 1.100.0 gives 20000, the same as 2.0.0.
        int ret = 0;
        if (string.IsNullOrEmpty(version))
        {
            return ret;
        }
        string[] parts = version.Split('.');
        for (int i = 0; i < 3; i++)
        {
            int part = 0;
            if (i < parts.Length)
            {
                // A part that is not a number counts as 0: "1.x.3" gives 10003.
                int.TryParse(parts[i], out part);
            }
            ret = ret * 100 + part;
        }
        return ret;
    }

    public int GetPackageVersionInt()
    {
        return StaticGetVersion(GetVersion(VersionType.PackageVersion));
    }

    public int GetRessVersion()
    {
        return StaticGetVersion(GetVersion(VersionType.Resource));
    }

    public void SetPackageInfo(string desc, string url)
    {
        m_packageDesc = desc;
        m_packageUrl = url;
    }

    public string GetPackageURL()
    {
        return m_packageUrl;
    }

    public void SetNetActivityVersion(int version)
    {
        m_netActivityVersion = version;
    }

    public void SetNetActivityVersion(tortador.SCNoticeInfo info)
    {
        if (info != null)
        {
            m_netActivityVersion = info.version;
        }
    }

    /// <summary>
    /// True while the server's activity version is newer than the one last seen; seeing it is
    /// stored.
    /// </summary>
    public bool CheckActivityVersion()
    {
        int seen = PlayerPrefs.GetInt("ActivityVersion", 0);
        // Stores the server's version as seen, so only the first call after the server's version
        // rises returns true.
        if (m_netActivityVersion > seen)
        {
            PlayerPrefs.SetInt("ActivityVersion", m_netActivityVersion);
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when the pop-up of this id has a version not yet stored.
    /// </summary>
    public bool CheckActivityPopVersion(int id, int version)
    {
        // An id never stored reads as -1, so any version other than -1 counts as new until it is
        // stored.
        return PlayerPrefs.GetInt("ActivityPop" + id, -1) != version;
    }

    public void SetActivityPopVersion(int id, int version)
    {
        // Kept only in memory until StoreActivityPopVersion runs; a later call for the same id
        // replaces the earlier value.
        m_activityPopVersions[id] = version;
    }

    public void StoreActivityPopVersion()
    {
        foreach (var item in m_activityPopVersions)
        {
            PlayerPrefs.SetInt("ActivityPop" + item.Key, item.Value);
        }
        // The other PlayerPrefs writes in this class do not call Save themselves.
        PlayerPrefs.Save();
    }

    public int GetQuestionnaireBegineTime()
    {
        return PlayerPrefs.GetInt("QuestionnaireBegineTime", 0);
    }

    public void SetQuestionnaireBegineTime()
    {
        // Stores whatever TimerSys reports as the current time; GetQuestionnaireBegineTime reads 0
        // until this has run.
        PlayerPrefs.SetInt("QuestionnaireBegineTime", TimerSys.Instance.GetCurrentDateTime());
    }

    public bool GetQuestionnaireClicked()
    {
        return PlayerPrefs.GetInt("QuestionnaireClicked", 0) == 1;
    }

    public void SetQuestionnaireClicked(bool clicked)
    {
        PlayerPrefs.SetInt("QuestionnaireClicked", clicked ? 1 : 0);
    }

    public void SetCustomServiceResponed(bool isResponed)
    {
        m_customServiceResponed = isResponed;
    }
}
