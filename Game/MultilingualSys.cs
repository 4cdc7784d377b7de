/*
 * Keeps the current UI language and the text that depends on it. On SMT builds, Init reads a saved
 * "language;selected" file from persistent data, loads a JSON table of translated strings, and
 * either shows the language picker or marks setup done. The picker's SelectLang, or the
 * device-language report WhenGetMechineLang, finishes setup. Later choices go through SwitchLang,
 * which saves the language, tells the SDK, and can force the current game state to reload;
 * ClearResourceLogic then repoints tables and clears resources. On non-SMT builds most entry
 * points return at once and the language comes from LocalSys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using LitJson;

public class MultilingualSys : MonoBehaviour
{
    private LangEnum _m_curLang;
    public bool m_initDone;
    private SwitchLangState _m_onSwitchLang;
    public int m_SwitchOP;

    /// <summary>
    /// Fallback language, also the starting value of the device language below.
    /// </summary>
    private static LangEnum m_defaultLang = LangEnum.TR;
    private static bool m_doSelectLang = false;
    private static LangEnum m_mechineLang = m_defaultLang;
    /// <summary>
    /// Static and shared: it holds the "list" array of the JSON table, or null until a table file
    /// has been found.
    /// </summary>
    private static JsonData m_multTextJson = null;
    public static bool SMT_RUN_LOCAL = false;
    public static bool IS_SMT = false;
    private static MultilingualSys _instance = null;

    private string m_localSetPath = "";
    /// <summary>
    /// Set by any SwitchLang call, even one that doesn't change the language. Once set, a later
    /// device-language report no longer overrides the choice.
    /// </summary>
    private bool m_langChosen = false;
    private Dictionary<string, LangEnum> m_emDic = new Dictionary<string, LangEnum>();

    public LangEnum m_curLang
    {
        get
        {
            // Reading a missing language goes through GetLang, which on SMT builds also stores the
            // result in the backing field.
            if (_m_curLang == LangEnum.None)
            {
                return GetLang();
            }
            return _m_curLang;
        }
        private set
        {
            _m_curLang = value;
        }
    }

    public SwitchLangState m_onSwitchLang
    {
        get
        {
            return _m_onSwitchLang;
        }
        set
        {
            _m_onSwitchLang = value;
        }
    }

    public static MultilingualSys Instance
    {
        get
        {
            return _instance;
        }
    }

    public bool IsSMT
    {
        get
        {
            ENUM_SDK_PLATFORM platform = TortadorVersion.Instance.GetCurrentSdkPlatform();
            return (platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                || platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP
                || platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS
                || platform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP)
                && !LocalSys.Instance.IsChinaChannel();
        }
    }

    /// <summary>
    /// Builds a lookup from enum value names to values for values 0 to 12. The saved file is read
    /// by upper-casing its name, so only names written in upper case match.
    /// </summary>
    private MultilingualSys()
    {
        m_emDic.Clear();
        for (int i = 0; i < 13; i++)
        {
            LangEnum lang = (LangEnum)i;
            m_emDic.Add(lang.ToString(), lang);
        }
    }

    /// <summary>
    /// Always false on Android and iPhone; on other platforms the static flag decides.
    /// </summary>
    public static bool IsRunLocal()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return false;
        }
        return SMT_RUN_LOCAL;
    }

    void Awake()
    {
        _instance = this;
        _instance.Init();
    }

    void Start()
    {
    }

    public void Init()
    {
        if (!LocalSys.Instance.IsSMT())
        {
            m_initDone = true;
            return;
        }
        // Setup stays unfinished while the picker is open, until SelectLang or WhenGetMechineLang
        // sets m_initDone.
        m_initDone = false;
        _m_onSwitchLang = SwitchLangState.FirstIn;
        m_localSetPath = Application.persistentDataPath + Path.DirectorySeparatorChar + "curLang";
        LoadLocalLangFile();
        InitMultingualTextJson();
        // The picker is shown unless the saved file records that the player has already chosen.
        if ((m_curLang == LangEnum.None || !m_doSelectLang) && LocalSys.Instance.IsSMT())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.update_ui_window, RessType.RT_LoadingUI, true, 0, "", null);
            ShowSelectLangWindow(-1);
        }
        else
        {
            LocalSys.Instance.RestArgsSMT();
            m_initDone = true;
        }
        // This runs on both branches, so tables point at the current language even while the
        // picker is still open.
        ResourceSys.SetTablePath(m_curLang, "", false);
    }

    public void ShowSelectLangWindow(int type)
    {
        MultiLangWindow.m_type = type;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.multiLang_select_ui_window, RessType.RT_CommonWindow, true, 1070, "", null);
    }

    /// <summary>
    /// On non-SMT builds the LocalSys language is cast directly. Otherwise an empty language
    /// defaults to EN, then is replaced by the enum value whose name matches LocalSys's language,
    /// ignoring case.
    /// </summary>
    public LangEnum GetLang()
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return (LangEnum)LocalSys.Instance.Language;
        }
        if (_m_curLang == LangEnum.None)
        {
            _m_curLang = LangEnum.EN;
            if (LocalSys.Instance != null)
            {
                for (int i = 0; i < 13; i++)
                {
                    if (((LangEnum)i).ToString().ToLower() == LocalSys.Instance.Language.ToString().ToLower())
                    {
                        _m_curLang = (LangEnum)i;
                    }
                }
            }
        }
        return _m_curLang;
    }

    /// <summary>
    /// True only for EN and TH, so other languages such as TW or VI are false here and also false
    /// for IsZN.
    /// </summary>
    public bool IsNotZN()
    {
        return m_curLang == LangEnum.EN || m_curLang == LangEnum.TH;
    }

    public bool IsZN()
    {
        return m_curLang == LangEnum.ZN;
    }

    /// <summary>
    /// Always returns the default language.
    /// </summary>
    private LangEnum GetLocalLang()
    {
        LangEnum lang = LangEnum.None;
        if (lang == LangEnum.None)
        {
            lang = m_defaultLang;
        }
        return lang;
    }

    /// <summary>
    /// Saves to file only on a real change.
    /// </summary>
    private void SetLang(LangEnum la)
    {
        if (m_curLang != la)
        {
            m_curLang = la;
            LocalSys.Instance.RestArgsSMT();
            SaveLocalLangFile();
        }
    }

    private void SwitchLang(LangEnum la, bool isSwitch = false)
    {
        m_langChosen = true;
        if (m_curLang != la)
        {
            SetLang(la);
            // The SDK is told about the new language only on SMT platforms outside the Windows
            // editor.
            if (LocalSys.Instance.IsSMT() && Application.platform != RuntimePlatform.WindowsEditor && IsSMT)
            {
                SMT_GVSDKSys.GVUpdateLang(la);
            }
            // With isSwitch, resources are reloaded for the new language. Without it, only the
            // stored value and the file change.
            if (isSwitch)
            {
                SwitchResource();
            }
        }
    }

    public void WhenGetMechineLang(string mLang)
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return;
        }
        // Only the iPhone branch maps the device code. Elsewhere the last mapped value, at first
        // the default, is kept. Example: "zh-Hant" gives TW, while "fr" falls back to the default.
        if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            switch (mLang)
            {
                case "zh-Hans":
                    m_mechineLang = LangEnum.ZN;
                    break;
                case "zh-Hant":
                    m_mechineLang = LangEnum.TW;
                    break;
                case "vi":
                    m_mechineLang = LangEnum.VI;
                    break;
                case "en":
                    m_mechineLang = LangEnum.EN;
                    break;
                default:
                    m_mechineLang = m_defaultLang;
                    break;
            }
        }
        // The device language is applied only if nothing else, such as the saved file or the
        // picker, has set one yet.
        if (!m_langChosen)
        {
            SwitchLang(m_mechineLang, false);
        }
        InitMultingualTextJson();
        m_initDone = true;
    }

    private void InitMultingualTextJson()
    {
        Debug.LogError("当前语言 = " + m_curLang.ToString());
        string path = ResourceSys.m_updatePath + "ResMultiLangTextList.json";
        // If the file is missing, any table loaded earlier stays in use.
        if (!File.Exists(path))
        {
            return;
        }
        byte[] bytes = TortaDorTools.ReadFile(path);
        m_multTextJson = JsonMapper.ToObject(Encoding.UTF8.GetString(bytes))["list"];
    }

    public string GetMultiTxt(int id, LangEnum lang)
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return "";
        }
        if (m_multTextJson == null)
        {
            return "";
        }
        // A linear scan that compares IDs as strings and returns the first match.
        for (int i = 0; i < m_multTextJson.Count; i++)
        {
            JsonData item = m_multTextJson[i];
            if (item["ID"].ToString() == id.ToString())
            {
                // ZN reads the plain "text" column. Other languages prefix their lower-cased name,
                // so EN reads "entext".
                string key = "text";
                if (lang != LangEnum.ZN)
                {
                    key = lang.ToString().ToLower() + key;
                }
                string text = item[key].ToString();
                // Turns the two-character sequence backslash-n stored in the JSON into real line
                // breaks.
                text = text.Replace("\\n", "\n");
                return text;
            }
        }
        return "";
    }

    private void SaveLocalLangFile()
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return;
        }
        try
        {
            FileStream fs = new FileStream(m_localSetPath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            // Writes, for example, "vi;True". The loader lower-cases the flag, so the capital T
            // from bool.ToString still matches.
            sw.Write(m_curLang.ToString().ToLower() + ";" + m_doSelectLang.ToString());
            sw.Close();
            fs.Close();
        }
        catch (Exception)
        {
            Debug.LogError("save SaveLocalLangFile error");
        }
    }

    private void LoadLocalLangFile()
    {
        // Overseas channels skip the saved file, so their language is left to GetLang or the
        // device report.
        if (LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            return;
        }
        try
        {
            LangEnum lang = LangEnum.None;
            if (File.Exists(m_localSetPath))
            {
                FileStream fs = new FileStream(m_localSetPath, FileMode.OpenOrCreate);
                if (fs.Length > 0)
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    UTF8Encoding encoding = new UTF8Encoding(true);
                    string content = encoding.GetString(bytes);
                    // Example: "tw;True" gives TW with the selected flag set. A file with no ';'
                    // counts as not selected, and an unknown name leaves the language unset.
                    string[] parts = content.Split(new char[] { ';' });
                    string langName = parts[0];
                    string selected = "false";
                    if (parts.Length > 1)
                    {
                        selected = parts[1];
                    }
                    if (selected.ToLower() == "true")
                    {
                        m_doSelectLang = true;
                    }
                    else
                    {
                        m_doSelectLang = false;
                    }
                    if (m_emDic.ContainsKey(langName.ToUpper()))
                    {
                        lang = m_emDic[langName.ToUpper()];
                    }
                }
                fs.Close();
            }
            if (lang != LangEnum.None)
            {
                // Applying the saved language also sets m_langChosen, which blocks the later
                // device-language override.
                SwitchLang(lang, false);
            }
        }
        catch (Exception)
        {
            Debug.LogError("Load LoadLocalLangFile error");
        }
    }

    private void SwitchResource()
    {
        // Marks the switch as in progress so that ClearResourceLogic acts on it when the state is
        // re-entered.
        _m_onSwitchLang = SwitchLangState.Updating;
        EGameStateType stateType = GameRoot.Instance.GetCurStateType();
        if (IsSMT)
        {
            // Re-enters the current game state on SMT platforms so its resources reload in the new
            // language.
            GameRoot.Instance.ChangeStateForce(stateType);
        }
    }

    public void ClearResourceLogic(bool gccl = false)
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return;
        }
        // Acts only during a switch: it points tables at the language's own folder and drops every
        // cached resource.
        if (Instance.m_onSwitchLang == SwitchLangState.Updating)
        {
            LangEnum lang = Instance.GetLang();
            ResourceSys.SetTablePath(lang, lang.ToString().ToLower(), false);
            ResourceMgr.ForceClearAll();
            // A first-time pick sets m_SwitchOP to -1, so the Lang_Switch event fires only for
            // switches made after setup.
            if (Instance.m_SwitchOP != -1 && IsSMT)
            {
                EventSys.Instance.AddEventNow(EEventType.Lang_Switch, null, null);
            }
        }
    }

    public void SelectLang(LangEnum lang)
    {
        if (!LocalSys.Instance.IsSMT())
        {
            return;
        }
        Debug.LogError("selectLang initDonew" + m_initDone.ToString());
        // The first explicit pick is recorded and saved, so Init won't show the picker on the next
        // launch.
        if (!m_doSelectLang)
        {
            m_doSelectLang = true;
            SaveLocalLangFile();
        }
        // During setup the language is applied without a resource reload, and loading text is read
        // instead.
        if (!m_initDone)
        {
            SwitchLang(lang, false);
            m_SwitchOP = -1;
            if (IsSMT)
            {
                HandleUpdateWindow.LoadLoadingJson();
            }
            m_initDone = true;
            return;
        }
        m_SwitchOP = 1;
        SwitchLang(lang, true);
    }

    /// <summary>
    /// Picks one language's section from text marked with tags such as "#en#". Example:
    /// "#en#Hi#vi#Xin" with VI current has tags at 0 and 6, giving sections "#en#Hi" and "#vi#Xin",
    /// and returns "Xin". If there is no section for the current language, it uses the "#zn#"
    /// section if one exists, or otherwise returns the text unchanged.
    /// </summary>
    public static string GetLangContent(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        LangEnum curLang = Instance.GetLang();
        List<string> tags = new List<string>();
        // Tags are built for enum values 1 to 12; value 0 gets no tag.
        for (int i = 1; i < 13; i++)
        {
            tags.Add(TortaDorTools.LinkStr(new object[] { "#", ((LangEnum)i).ToString().ToLower(), "#" }));
        }
        Dictionary<int, string> tagPositions = new Dictionary<int, string>();
        for (int i = 0; i < tags.Count; i++)
        {
            // Only the first occurrence of each tag counts. Text before the first tag belongs to
            // no section and is dropped whenever a section is picked.
            int pos = text.IndexOf(tags[i]);
            if (pos >= 0)
            {
                tagPositions.Add(pos, tags[i]);
            }
        }
        List<int> positions = new List<int>();
        positions.AddRange(tagPositions.Keys);
        positions.Sort();
        // The text length is added as a final position so that the last section runs to the end of
        // the string.
        positions.Add(text.Length);
        Dictionary<string, string> sections = new Dictionary<string, string>();
        for (int i = 0; i < positions.Count - 1; i++)
        {
            string section = text.Substring(positions[i], positions[i + 1] - positions[i]);
            sections.Add(tagPositions[positions[i]], section);
        }
        string curTag = "#" + curLang.ToString().ToLower() + "#";
        if (sections.ContainsKey(curTag))
        {
            text = sections[curTag].Replace(curTag, "");
        }
        else if (sections.ContainsKey("#zn#"))
        {
            text = sections["#zn#"].Replace("#zn#", "");
        }
        return text;
    }
}
