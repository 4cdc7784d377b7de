/*
 * Holds the client's global settings as mutable static fields, filled in layers over their
 * declared defaults. InitConstants picks one of the nested preset classes by the current SDK
 * platform and copies its values. InitVersion and InitValue then overlay entries from
 * ResClientImportValueList.json, which GetClientImportValueByte picks between an update copy and a
 * base copy by version. InitValueDic parses that file once into m_valueDic, keyed by language and
 * then numeric ID, and the SetValue overloads write a field only when the current language has a
 * non-empty entry. Each step overwrites in place, so whichever runs last decides a field that
 * several of them set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constants
{
    /// <summary>
    /// Preset copied by InitConstants for the ESP_MIRALIO Android and iOS platforms.
    /// </summary>
    protected class Constantsvi
    {
        public static bool RELEASE = false;
        public const bool WITH_RELEASE_EXP = true;
		public const bool USE_PRE_VERSION_2 = false;
		public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_VI";
        public const string APP_VERSION = "1.2.0";
		public const string RESS_VERSION = "1.2.0";
        public static string UPDATE_URL = "http://cdn.publisher-a.example/Update/Release/";
        public const string RELEASE_NOTICE_URL = "http://cdn.publisher-a.example/";
        public static string SVR_DOMAIN_NAME = "login.publisher-a.example";
		public static string SVR_IP = "203.0.113.10";
		public const string PRE_SVR_IP = "203.0.113.11";
	}

	/// <summary>
	/// Preset copied by InitConstants for ESP_p1767, ESP_p1767_mc and ESP_p1767ios.
	/// </summary>
	protected class Constantstw
	{
		public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_TW";
		public const string APP_VERSION = "1.2.0";
		public const string RESS_VERSION = "1.2.0";
		public static string UPDATE_URL = "http://cdn.publisher-b.example/Update/Release/";
		public const string RELEASE_NOTICE_URL = "http://cdn.publisher-b.example/";
		public static string SVR_DOMAIN_NAME = "login.publisher-b.example";
		public static string SVR_IP = "203.0.113.12";
		public const string PRE_SVR_IP = "203.0.113.13";
	}

    /// <summary>
    /// Preset copied by InitConstants for the four ESP_Korean platforms.
    /// </summary>
    protected class Constantskr
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_KR";
        public const string APP_VERSION = "1.2.0";
		public const string RESS_VERSION = "1.2.0";
        public static string UPDATE_URL = "http://cdn.publisher-a.example/Update/Release/";
        public const string RELEASE_NOTICE_URL = "http://cdn.publisher-a.example/";
        public static string SVR_DOMAIN_NAME = "203.0.113.11";
		public static string SVR_IP = "203.0.113.11";
		public const string PRE_SVR_IP = "203.0.113.11";
	}

	protected class Constantzn
	{
		public static bool RELEASE = false;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_STUDIO";
		public static string UPDATE_URL = "https://cdn.studio.example/Update/Release/";
		public static string UPDATE_CONFIG_FILE = "vu_config.json";
		public const string APP_VERSION = "1.3.0";
		public const string RESS_VERSION = "1.3.0";
		public const string RELEASE_NOTICE_URL = "https://cdn.studio.example/";
		public static string NOTICE_URL = "https://cdn.studio.example/";
		public static string SVR_DOMAIN_NAME = "login.studio.example";
		public static string SVR_IP = "203.0.113.14";
 	}
    
    /// <summary>
    /// Preset InitConstants uses for ESP_SMT_GV_IOS and ESP_SMT_GV_IOS_MFP when M_IS_IOS_TEST is
    /// true.
    /// </summary>
    protected class Constantsmt_TestUpdate
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_SEA";
		public static string UPDATE_URL = "https://172.16.3.156:8080/Update/SMT/";
		public static string UPDATE_CONFIG_FILE = "vu_config.json";
		public const string APP_VERSION = "1.7.15";
		public const string RESS_VERSION = "1.7.15";
		public const string RELEASE_NOTICE_URL = "https://cdn.publisher-c.example/";
		public static string NOTICE_URL = "https://cdn.publisher-c.example/";
		public static string SVR_DOMAIN_NAME = "203.0.113.15";
		public static string SVR_IP = "login.publisher-c.example";

        public const string PRE_SVR_IP = "203.0.113.16";
    }

    /// <summary>
    /// Preset for the same two iOS platforms when M_IS_IOS_TEST is false.
    /// </summary>
    protected class Constantsmt_ios
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_SEA";
        public static string UPDATE_URL = "https://cdn.publisher-c.example/Update/Release/";
        public static string UPDATE_CONFIG_FILE = "vu_config.json";
        public const string APP_VERSION = "2.7.0";
        public const string RESS_VERSION = "2.7.0";
        public const string RELEASE_NOTICE_URL = "https://cdn.publisher-c.example/";
        public static string NOTICE_URL = "https://cdn.publisher-c.example/";
        public static string SVR_DOMAIN_NAME = "login.publisher-c.example";
        public static string SVR_IP = "203.0.113.15";

        public const string PRE_SVR_IP = "203.0.113.16";
    }

    /// <summary>
    /// Preset copied by InitConstants for ESP_SMT_GV_android_GP and ESP_SMT_GV_android_MFP.
    /// </summary>
    protected class Constantsmt_AZ
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID_SEA";
        public static string UPDATE_URL = "https://cdn.publisher-c.example/Update/Release/";
        public static string UPDATE_CONFIG_FILE = "vu_config.json";
        public const string APP_VERSION = "2.7.0";
        public const string RESS_VERSION = "2.7.0";
        public const string RELEASE_NOTICE_URL = "https://cdn.publisher-c.example/";
        public static string NOTICE_URL = "https://cdn.publisher-c.example/";
        public static string SVR_DOMAIN_NAME = "login.publisher-c.example";
        public static string SVR_IP = "203.0.113.15";

        public const string PRE_SVR_IP = "203.0.113.16";
    }

    /// <summary>
    /// Copies RELEASE, both versions, DATAEYE_ID, UPDATE_URL, RELEASE_NOTICE_URL, NOTICE_URL,
    /// SVR_DOMAIN_NAME and SVR_IP from the preset that matches the current SDK platform, and sets
    /// one pre-release server address. A platform that matches none of the branches leaves every
    /// field at its declared default. This method does not read the import file, so if InitValue is
    /// called afterwards, the file's entries replace these preset values.
    /// </summary>
    public static void InitConstants()
    {
        ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // Logs the detected platform at error level on every call, whichever branch follows.
        Debug.LogError("本程序为-" + sdkPlatform);
        if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_android
            || sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
        {
			RELEASE				= Constantsvi.RELEASE;
			APP_VERSION 		= Constantsvi.APP_VERSION;
			RESS_VERSION 		= Constantsvi.RESS_VERSION;
			DATAEYE_ID 			= Constantsvi.DATAEYE_ID;
			UPDATE_URL 			= Constantsvi.UPDATE_URL;
			RELEASE_NOTICE_URL 	= Constantsvi.RELEASE_NOTICE_URL;
			// NOTICE_URL has to be reassigned after RELEASE_NOTICE_URL. Its field initializer
			// copied the default only once, when the class was initialized, and it does not follow
			// later changes.
			NOTICE_URL 			= RELEASE_NOTICE_URL;
			SVR_DOMAIN_NAME 	= Constantsvi.SVR_DOMAIN_NAME;
            SVR_IP 				= Constantsvi.SVR_IP;
            // Sets the Android pre-release address directly instead of taking it from the preset;
            // the SMT GV iOS branches below set PRE_IOS_SVR_IP instead.
            PRE_ANDROID_SVR_IP = "203.0.113.11";
            // Only this branch clears the small-package flag; the check after the chain only ever
            // sets it.
            M_IS_SAMLL_TW = false;
        }
        else if(sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_mc
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767ios)
		{
			RELEASE = Constantstw.RELEASE;
			APP_VERSION = Constantstw.APP_VERSION;
			RESS_VERSION = Constantstw.RESS_VERSION;
			DATAEYE_ID = Constantstw.DATAEYE_ID;
			UPDATE_URL = Constantstw.UPDATE_URL;
			RELEASE_NOTICE_URL = Constantstw.RELEASE_NOTICE_URL;
			NOTICE_URL = RELEASE_NOTICE_URL;
			SVR_DOMAIN_NAME = Constantstw.SVR_DOMAIN_NAME;
			SVR_IP = Constantstw.SVR_IP;
            PRE_ANDROID_SVR_IP = "203.0.113.13";
        }
        else if(sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Google
            || sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Naver
            || sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Tstore
            || sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_ios)
        {
            RELEASE = Constantskr.RELEASE;
            APP_VERSION = Constantskr.APP_VERSION;
            RESS_VERSION = Constantskr.RESS_VERSION;
            DATAEYE_ID = Constantskr.DATAEYE_ID;
            UPDATE_URL = Constantskr.UPDATE_URL;
            RELEASE_NOTICE_URL = Constantskr.RELEASE_NOTICE_URL;
            NOTICE_URL = RELEASE_NOTICE_URL;
            SVR_DOMAIN_NAME = Constantskr.SVR_DOMAIN_NAME;
            SVR_IP = Constantskr.SVR_IP;
            PRE_ANDROID_SVR_IP = "203.0.113.11";
        }
        else if(sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS || sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP)
        {
            // M_IS_IOS_TEST must already be set before this method runs, because it is read only
            // here to choose between the test-update preset and the regular iOS preset.
            if (M_IS_IOS_TEST)
            {
                RELEASE = Constantsmt_TestUpdate.RELEASE;
                APP_VERSION = Constantsmt_TestUpdate.APP_VERSION;
                RESS_VERSION = Constantsmt_TestUpdate.RESS_VERSION;
                DATAEYE_ID = Constantsmt_TestUpdate.DATAEYE_ID;
                UPDATE_URL = Constantsmt_TestUpdate.UPDATE_URL;
                RELEASE_NOTICE_URL = Constantsmt_TestUpdate.RELEASE_NOTICE_URL;
                NOTICE_URL = RELEASE_NOTICE_URL;
                SVR_DOMAIN_NAME = Constantsmt_TestUpdate.SVR_DOMAIN_NAME;
                SVR_IP = Constantsmt_TestUpdate.SVR_IP;
                PRE_IOS_SVR_IP = "203.0.113.16";
            }
            else
            {
                RELEASE = Constantsmt_ios.RELEASE;
                APP_VERSION = Constantsmt_ios.APP_VERSION;
                RESS_VERSION = Constantsmt_ios.RESS_VERSION;
                DATAEYE_ID = Constantsmt_ios.DATAEYE_ID;
                UPDATE_URL = Constantsmt_ios.UPDATE_URL;
                RELEASE_NOTICE_URL = Constantsmt_ios.RELEASE_NOTICE_URL;
                NOTICE_URL = RELEASE_NOTICE_URL;
                SVR_DOMAIN_NAME = Constantsmt_ios.SVR_DOMAIN_NAME;
                SVR_IP = Constantsmt_ios.SVR_IP;
                PRE_IOS_SVR_IP = "203.0.113.16";
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP || sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            RELEASE = Constantsmt_AZ.RELEASE;
            APP_VERSION = Constantsmt_AZ.APP_VERSION;
            RESS_VERSION = Constantsmt_AZ.RESS_VERSION;
            DATAEYE_ID = Constantsmt_AZ.DATAEYE_ID;
            UPDATE_URL = Constantsmt_AZ.UPDATE_URL;
            RELEASE_NOTICE_URL = Constantsmt_AZ.RELEASE_NOTICE_URL;
            NOTICE_URL = RELEASE_NOTICE_URL;
            SVR_DOMAIN_NAME = Constantsmt_AZ.SVR_DOMAIN_NAME;
            SVR_IP = Constantsmt_AZ.SVR_IP;
            PRE_ANDROID_SVR_IP = "203.0.113.16";
        }


        // Runs after the whole chain, so ESP_p1767ios ends with M_IS_SAMLL_TW true even though the
        // branch above does not touch it; IsSmallTw reads this flag.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            M_IS_SAMLL_TW = true;
        }
    }

    /// <summary>
    /// Returns the current LocalSys language, or zn when it reports error, so every lookup in
    /// m_valueDic uses a real language key.
    /// </summary>
    private static EnumLocalLanguage GetLanKey()
    {
        if (LocalSys.Instance.Language == EnumLocalLanguage.error)
        {
            return EnumLocalLanguage.zn;
        }
        return LocalSys.Instance.Language;
    }
    public static string ORGIN_LANGUAGE_FONT = "ARIALN";


    /// <summary>
    /// True only when the current language has a dictionary, that dictionary holds ID, and the
    /// stored text is non-empty. Every SetValue overload checks this first, so a missing entry
    /// leaves the target field unchanged.
    /// </summary>
    private static bool CheckLegal(int ID)
    {
        return m_valueDic.ContainsKey(GetLanKey()) && m_valueDic[GetLanKey()].ContainsKey(ID) && !string.IsNullOrEmpty(m_valueDic[GetLanKey()][ID]);
    }

    private static void SetValue(int ID, ref bool ob)
    {
        if (CheckLegal(ID))
        {
            // Only the exact text "1" gives true; any other non-empty value, such as "true" or
            // "0", gives false.
            ob = (m_valueDic[GetLanKey()][ID] == "1") ? true : false;
        }
    }

    private static void SetValue(int ID, ref string ob)
    {
        if (CheckLegal(ID))
        {
            ob = m_valueDic[GetLanKey()][ID];
        }
    }

    private static void SetValue(int ID, ref float ob)
    {
        if (CheckLegal(ID))
        {
            // Parses with the invariant culture, so "0.5" reads the same on devices whose locale
            // uses a decimal comma. Because ob is passed as the out argument, a failed parse such
            // as "abc" writes 0 into the field instead of keeping its old value.
            float.TryParse(m_valueDic[GetLanKey()][ID], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ob);
        }
    }

    private static void SetValue(int ID, ref int ob)
    {
        if (CheckLegal(ID))
        {
            // Parses with the current culture; as with the float overload, text that fails to
            // parse sets the field to 0.
            int.TryParse(m_valueDic[GetLanKey()][ID], out ob);
        }
    }

    /// <summary>
    /// Returns the raw bytes of ResClientImportValueList.json, preferring the update-path copy
    /// unless the base-path copy carries a strictly higher APP_VERSION. If the update file is
    /// absent, the base file is returned as read. Versions are compared only when both files were
    /// read. If only the base was read, it is returned; every other case yields null, which
    /// InitValueDic treats as no overrides.
    /// </summary>
    private static byte[] GetClientImportValueByte()
    {
        string filePath = ResourceSys.m_updatePath + "ResClientImportValueList.json";
        string baseFilePath = ResourceSys.m_basicPath + "ResClientImportValueList.json";
        // When neither file exists and the update path contains "zn" in any case, the "/zn"
        // segment is removed from both ResourceSys path fields themselves, so every later user of
        // those paths also sees the shortened form.
        if (!System.IO.File.Exists(filePath) && !System.IO.File.Exists(baseFilePath) && filePath.ToLower().Contains("zn"))
        {
            ResourceSys.m_updatePath = ResourceSys.m_updatePath.Replace("/zn", "");
            ResourceSys.m_basicPath = ResourceSys.m_basicPath.Replace("/zn", "");
            filePath = ResourceSys.m_updatePath + "ResClientImportValueList.json";
            baseFilePath = ResourceSys.m_basicPath + "ResClientImportValueList.json";
        }
        if (!System.IO.File.Exists(filePath))
        {
            return TortaDorTools.ReadFile(baseFilePath);
        }
        else
        {
            byte[] baseData = TortaDorTools.ReadFile(baseFilePath);
            byte[] updateData = TortaDorTools.ReadFile(filePath);
            if (baseData != null && updateData != null)
            {
                // Both files need a top-level "list" array; GetVersion then reads each file's
                // APP_VERSION entry for the current language.
                LitJson.JsonData baseJson = LitJson.JsonMapper.ToObject(System.Text.UTF8Encoding.UTF8.GetString(baseData))["list"];
                LitJson.JsonData updateJson = LitJson.JsonMapper.ToObject(System.Text.UTF8Encoding.UTF8.GetString(updateData))["list"];

                string update = GetVersion(updateJson);
                string basejson = GetVersion(baseJson);

                // A tie keeps the update copy; the base copy wins only when StaticGetVersion ranks
                // its version strictly higher.
                if (TortadorVersion.StaticGetVersion(basejson) > TortadorVersion.StaticGetVersion(update))
                {
                    return baseData;
                }
                else
                {
                    return updateData;
                }
            }
            else if (baseData != null)
            {
                return baseData;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads an entry's text for one language. If the entry has a key named after the language's
    /// enum name, such as "zn", only that object's "value" is used, and "" comes back when it has
    /// none. Otherwise the entry's top-level "value" serves every language. Example:
    /// {"ID":3,"value":"x","kr":{"value":"y"}} gives "y" for kr and "x" for zn.
    /// </summary>
    private static string GetValue(LitJson.JsonData json, EnumLocalLanguage lan)
    {
        if (TortaDorTools.JsonDataContainsKey(json, lan.ToString()))
        {
            var data = json[lan.ToString()];
            if (TortaDorTools.JsonDataContainsKey(data, "value"))
            {
                return data["value"].ToString();
            }
        }
        else if (TortaDorTools.JsonDataContainsKey(json, "value"))
        {
            return json["value"].ToString();
        }
        return "";
    }

    /// <summary>
    /// Scans the list in order and returns the first entry whose ID equals APP_VERSION and whose
    /// value for the current language is non-empty, or "" when there is none.
    /// </summary>
    private static string GetVersion(LitJson.JsonData json)
    {
        for (int i = 0; i < json.Count; i++)
        {
            LitJson.JsonData tempJson = json[i];
            if (TortaDorTools.JsonDataContainsKey(tempJson, "ID"))
            {
                if (!string.IsNullOrEmpty(GetValue(tempJson, GetLanKey())))
                {
                    if ((int)tempJson["ID"] == (int)EnumClientImportValue.APP_VERSION)
                    {
                        return GetValue(tempJson, GetLanKey());
                    }
                }
            }

        }
        return "";
    }


    /// <summary>
    /// Set once InitValueDic has run, whether or not a file was found, so the file is parsed at
    /// most once; nothing here clears it.
    /// </summary>
    private static bool m_hasInit = false;
    /// <summary>
    /// Guards InitValue, so its overlay and the later overseas and channel overrides apply only
    /// once.
    /// </summary>
    private static bool m_hasInitValue = false;
    /// <summary>
    /// Builds m_valueDic from the import file. Each language from index 1 up to, but not including,
    /// max gets a dictionary. Every entry with an ID is then stored under each language for which
    /// GetValue returns non-empty text, so a top-level "value" lands under every language that
    /// lacks its own key.
    /// </summary>
    private static void InitValueDic()
    {
        if (m_hasInit)
            return;
        TortaDorTools.StreamPath = UnityEngine.Application.streamingAssetsPath;
        // Index 0 gets no dictionary, so a current language outside 1 to max−1 fails CheckLegal,
        // and every field keeps its existing value.
        for (int i = 1; i < (int)EnumLocalLanguage.max; i++)
        {
            m_valueDic[(EnumLocalLanguage)i] = new Dictionary<int, string>();
        }
        byte[] baseData = GetClientImportValueByte();
        if (baseData != null)
        {
            LitJson.JsonData baseJson = LitJson.JsonMapper.ToObject(System.Text.UTF8Encoding.UTF8.GetString(baseData))["list"];
            for (int i = 0; i < baseJson.Count; i++)
            {
                LitJson.JsonData tempJson = baseJson[i];
                for (int k = 1; k < (int)EnumLocalLanguage.max; k++)
                {
                    if (TortaDorTools.JsonDataContainsKey(tempJson, "ID"))
                    {
                        if (!string.IsNullOrEmpty(GetValue(tempJson, (EnumLocalLanguage)k)))
                        {
                            // If two entries share an ID, the later one overwrites the earlier one
                            // for that language.
                            m_valueDic[(EnumLocalLanguage)k][(int)tempJson["ID"]] = GetValue(tempJson, (EnumLocalLanguage)k);
                        }
                    }
                }
            }
        }
        m_hasInit = true;
    }

    /// <summary>
    /// Refreshes only APP_VERSION and RESS_VERSION from the import file. It has no run-once guard,
    /// but the dictionary is cached, so repeat calls reapply the same values.
    /// </summary>
    public static void InitVersion()
    {
        InitValueDic();
        SetValue((int)EnumClientImportValue.APP_VERSION, ref APP_VERSION);
        SetValue((int)EnumClientImportValue.RESS_VERSION, ref RESS_VERSION);
    }


    /// <summary>
    /// Overlays every file-backed setting onto the current fields, then applies the overseas notice
    /// URL and the channel DATAEYE_ID. Fields without a non-empty entry keep whatever InitConstants
    /// or their defaults left.
    /// </summary>
    public static void InitValue()
    {
        if (m_hasInitValue)
        {
            return;
        }
        InitValueDic();
        SetValue((int)EnumClientImportValue.APP_VERSION, ref APP_VERSION);
        SetValue((int)EnumClientImportValue.RESS_VERSION, ref RESS_VERSION);
        SetValue((int)EnumClientImportValue.RELEASE, ref RELEASE);
        SetValue((int)EnumClientImportValue.WITH_RELEASE_EXP, ref WITH_RELEASE_EXP);
        SetValue((int)EnumClientImportValue.USE_PRE_VERSION_2, ref USE_PRE_VERSION_2);
        SetValue((int)EnumClientImportValue.APP_VERSION, ref APP_VERSION);
        SetValue((int)EnumClientImportValue.RESS_VERSION, ref RESS_VERSION);
        SetValue((int)EnumClientImportValue.DATAEYE_ID, ref DATAEYE_ID);
        SetValue((int)EnumClientImportValue.UPDATE_URL, ref UPDATE_URL);
        SetValue((int)EnumClientImportValue.UPDATE_CONFIG_FILE, ref UPDATE_CONFIG_FILE);
        SetValue((int)EnumClientImportValue.RELEASE_NOTICE_URL, ref RELEASE_NOTICE_URL);
        SetValue((int)EnumClientImportValue.SVR_DOMAIN_NAME, ref SVR_DOMAIN_NAME);
        SetValue((int)EnumClientImportValue.SVR_IP, ref SVR_IP);
        SetValue((int)EnumClientImportValue.PRE_IOS_SVR_DOMAIN, ref PRE_IOS_SVR_DOMAIN);
        SetValue((int)EnumClientImportValue.PRE_IOS_SVR_IP, ref PRE_IOS_SVR_IP);
        SetValue((int)EnumClientImportValue.PRE_ANDROID_SVR_DOMAIN, ref PRE_ANDROID_SVR_DOMAIN);
        SetValue((int)EnumClientImportValue.PRE_ANDROID_SVR_IP, ref PRE_ANDROID_SVR_IP);
        SetValue((int)EnumClientImportValue.BUGLY_APPID, ref BUGLY_APPID);
        SetValue((int)EnumClientImportValue.SHOW_ALL_SVR, ref SHOW_ALL_SVR);
        SetValue((int)EnumClientImportValue.M_IS_IOS_PRE, ref M_IS_IOS_PRE);
        SetValue((int)EnumClientImportValue.SCREEN_HEIGHT, ref SCREEN_HEIGHT);
        SetValue((int)EnumClientImportValue.TIME_RATIO, ref TIME_RATIO);
        SetValue((int)EnumClientImportValue.VALUE_RATIO, ref VALUE_RATIO);
        SetValue((int)EnumClientImportValue.BOSS_MIN_QUALITY, ref BOSS_MIN_QUALITY);
        SetValue((int)EnumClientImportValue.GUILD_BOSS_MIN_QUALITY, ref GUILD_BOSS_MIN_QUALITY);
        SetValue((int)EnumClientImportValue.WITH_TEST, ref WITH_TEST);
        SetValue((int)EnumClientImportValue.FORCE_LOAD_AB, ref FORCE_LOAD_AB);
        // The file is consulted only while RUN_WITH_EN_LUA is false, so a true value already set
        // elsewhere cannot be turned off by the file.
        if (!RUN_WITH_EN_LUA)
        {
            SetValue((int)EnumClientImportValue.RUN_WITH_EN_LUA, ref RUN_WITH_EN_LUA);
        }
        SetValue((int)EnumClientImportValue.FORCE_DEBUG_PLATFORM, ref FORCE_DEBUG_PLATFORM);
        SetValue((int)EnumClientImportValue.TEST_SVR_DOMAIN_NAME, ref TEST_SVR_DOMAIN_NAME);
        SetValue((int)EnumClientImportValue.TEST_SVR_DOMAIN_IP, ref TEST_SVR_DOMAIN_IP);
        SetValue((int)EnumClientImportValue.TEST_UPDATE_URL, ref TEST_UPDATE_URL);
        SetValue((int)EnumClientImportValue.BUGLY_APPID_ANDROID, ref BUGLY_APPID_ANDROID);
        SetValue((int)EnumClientImportValue.M_CDN_URL, ref M_CDN_URL);
        // Runs after the file overlay, so on overseas builds the selected server zone's notice URL
        // replaces the RELEASE_NOTICE_URL read from the file.
        InitOverSeaServer();

        // Checked last, so on that channel TORTADOR_DATAEYE_ID replaces any DATAEYE_ID from the
        // presets or the file.
        if(TortadorVersion.Instance.CheckISEZFUNChanel())
        {
            DATAEYE_ID = TORTADOR_DATAEYE_ID;
        }
        // Set only after every step has finished; if one throws, a later call runs again and
        // reuses the cached dictionary.
        m_hasInitValue = true;
    }


    /// <summary>
    /// Read only by InitConstants, to pick the test-update preset for the SMT GV iOS platforms.
    /// </summary>
    public static bool M_IS_IOS_TEST = false;

    /// <summary>
    /// The values below are fallbacks; InitConstants and InitValue overwrite most of them in place.
    /// </summary>
    public static bool RELEASE = true;

    public static bool WITH_RELEASE_EXP = true;
	public static bool USE_PRE_VERSION_2 = false;
    public static string APP_VERSION = "3.2.0";
    public static string RESS_VERSION = "3.2.0";
    public static string DATAEYE_ID = "YOUR_DATAEYE_APP_ID";
    public static string TORTADOR_DATAEYE_ID = "YOUR_DATAEYE_APP_ID_STUDIO";
    public static string UPDATE_URL = "https://cdn.studio.example/Update/Release/";
    public static string UPDATE_URL_BAK = "http://backup.studio.example/dev/Update/ReleaseNew/";
    public static string TEST_UPDATE_URL = "https://cdn.studio.example/Update/HuiDuTest/";
    public static string UPDATE_CONFIG_FILE = "vu_config.json";
    public static string M_CDN_URL = "http://mirror.studio.example/dev/Update/Release/";
    
    public static string RELEASE_NOTICE_URL = "https://cdn.studio.example/";
    /// <summary>
    /// Static initializers run in declaration order, so this copies the RELEASE_NOTICE_URL default
    /// declared just above; moving this line above that one would leave NOTICE_URL null.
    /// </summary>
    public static string NOTICE_URL = RELEASE_NOTICE_URL;
    public static string SVR_DOMAIN_NAME = "login.studio.example";
    public static string SVR_IP = "203.0.113.14";

    public static string TEST_SVR_DOMAIN_NAME = "test.studio.example";
    public static string TEST_SVR_DOMAIN_IP = "203.0.113.17";

    public static string PRE_IOS_SVR_DOMAIN = "pre-ios.studio.example";
    public static string PRE_IOS_SVR_IP = "203.0.113.18";

    public static string PRE_ANDROID_SVR_DOMAIN = "pre-android.studio.example";
    public static string PRE_ANDROID_SVR_IP = "203.0.113.19";

    public static string BUGLY_APPID = "YOUR_BUGLY_APP_ID_IOS";
    public static string BUGLY_APPID_ANDROID = "YOUR_BUGLY_APP_ID_ANDROID";
    public static bool SHOW_ALL_SVR = false;
    public static bool M_IS_IOS_PRE = true;
    
    public static float SCREEN_HEIGHT = 640;
    public static float TIME_RATIO = 0.001f;
    public static float VALUE_RATIO = 0.001f;
    public const float FLOAT_ACCURACY = 0.0001f;

    // 副本星级条件类型 (zenrelin.Condition.ID)
    public const int ACTIVE_HP = 1;
    public const int ACTIVE_HIT = 2;
    public const int ACTIVE_TIME = 3;
    public const int ACTIVE_HURTTRAP = 4;
    public const int ACTIVE_CARD = 5;
    public const int ACTIVE_PEER = 6;
    public const int ACTIVE_FRIEND = 7;
    public const int ACTIVE_COLLAPSE = 8;
    public const int ACTIVE_CONHP = 9;
    public const int ACTIVE_ONEHITKILL = 10;

    public enum InstanceType
    {
        ExpItemId = 100050,
    }
    public static int BOSS_MIN_QUALITY = 5;
    public static int GUILD_BOSS_MIN_QUALITY = 20;
    public static bool WITH_TEST = false;
    public static bool FORCE_LOAD_AB = false;
    public static bool RUN_WITH_EN_LUA = false;
    public static bool FORCE_DEBUG_PLATFORM = false;

    public static bool DEBUG_LOADING_BG = false;
    public static bool AUTO_LOGIN = true;
    public static bool UID_LOGIN = false;
    
    public static string LSHARP_DLL_NAME = "Lua/lSharpCode.bytes";
    public static string LSHARP_PDB_NAME = "Lua/lSharpPdb.bytes";
    public static string LSHARP_NAMESPACE_NAME = "LSharpCode.";
    
    /// <summary>
    /// Maps language to (ID to raw text) for the import file; InitValueDic fills it once, and
    /// CheckLegal and the SetValue overloads read it.
    /// </summary>
    private static Dictionary<EnumLocalLanguage, Dictionary<int, string>> m_valueDic = new Dictionary<EnumLocalLanguage, Dictionary<int, string>>();

    /// <summary>
    /// Written by InitConstants and read by IsSmallTw; on its own it never makes IsSmallTw true
    /// outside pre-publish.
    /// </summary>
    static bool M_IS_SAMLL_TW = false;
	/// <summary>
	/// When true, IsSmallTw returns true before any platform or pre-publish check.
	/// </summary>
	public static bool m_forceSmallPackage = false;
    /// <summary>
    /// Decides small-package mode. A forced mode wins first. The six listed overseas platforms then
    /// follow CheckIsPrePublish alone, while every other platform also needs M_IS_SAMLL_TW. With no
    /// TortadorVersion instance, the result is false.
    /// </summary>
    public static bool IsSmallTw
    {
        get
        {
            if (m_forceSmallPackage)
            {
                return true;
            }
            if (TortadorVersion.Instance != null)
            {
                switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
                {
                    case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
                    case ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei:
                    case ENUM_SDK_PLATFORM.ESP_ME_IOS:
                    case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
                    case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
                    case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
                        return TortadorVersion.Instance.CheckIsPrePublish();
                    default:
                        return TortadorVersion.Instance.CheckIsPrePublish() && M_IS_SAMLL_TW;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Acts only on overseas builds: it initializes LoginServerSelect and copies the current login
    /// server's notice URL into RELEASE_NOTICE_URL. A null server leaves the field as it was.
    /// </summary>
    public static void InitOverSeaServer()
    {
        if (LocalSys.Instance.IsOverSea())
        {
            LoginServerSelect.Instance.Init();
            zenrelin.ResServerZone svr = LoginServerSelect.Instance.GetCurLoginServerConfig();
            if (svr != null)
            {
                RELEASE_NOTICE_URL = svr.noticeUrl;
            }
        }
    }

    private const string m_payssion_test_apikey = "YOUR_PAYSSION_TEST_API_KEY";
    private const string m_payssion_test_secretkey = "YOUR_PAYSSION_TEST_SECRET_KEY";

    private const string m_payssion_apikey = "YOUR_PAYSSION_API_KEY";
    private const string m_payssion_secretkey = "YOUR_PAYSSION_SECRET_KEY";

    /// <summary>
    /// Returns the fixed API key constant; no init step and no RELEASE setting changes it.
    /// </summary>
    public static string GetPayssionApiKey()
    {
        return m_payssion_apikey;
    }

    public static string GetPayssionSecretKey()
    {
        return m_payssion_secretkey;
    }
    
}
