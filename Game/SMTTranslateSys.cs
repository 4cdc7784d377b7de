/*
 * Translates chat text through an HTTP service when auto-translate is on, and can cache
 * private-chat translations on disk per language and role. DoTranslate is the entry point. With
 * the switch off, or for an unmapped language, it hands the original text straight back; otherwise
 * it builds a signed URL, sends it through CHttp, and HandleHttpCB passes either the translation
 * with true or the source text. TransleateAllChatData runs this over a whole chat list: it marks
 * items in flight, stores results on each item and raises a refresh event for each finished one.
 * InitTranslateAPI must set APP_ID and SECRET_KEY before any signed request.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System;

using System.Runtime.CompilerServices;
using UnityEngine;
using ProtoBuf;
using LitJson;
using tortador;

public class SMTTranslateSys : ISystem
{
    private const string GET_CAN_TRANSLATE_URL = "http://translate-codes.example/handle/api/GetTranslateCode.ashx";
    private const string TRANSLATE_URL = "http://translate-api.example/handle/api/translate.ashx";
    /// <summary>
    /// Assigned in Init; TransleateAllChatData calls through it, so Init must run before that.
    /// </summary>
    public static SMTTranslateSys Instance;
    /// <summary>
    /// Set only after a successful language-list fetch; until then, each Init reloads settings and
    /// keys.
    /// </summary>
    private bool m_InitDone = false;


    string APP_ID = "";
    string SECRET_KEY = "";


    /// <summary>
    /// Master switch; Init and Reset both clear it, so translation stays off until
    /// SetAutoTranslate(true) is called.
    /// </summary>
    private bool m_autoTranslate = false;

    /// <summary>
    /// Limit handed to CHttp for every translation request.
    /// </summary>
    private int m_translateLimitTime = 15000;

    private LitJson.JsonData m_canTransInfo = null;

    public PrivateChatTranslateCache m_privateRecordCache = new PrivateChatTranslateCache();

    /// <summary>
    /// Ids of requests made with isAddClearList, passed to CHttp.RemoveHttpByIDs at the start of
    /// each batch.
    /// </summary>
    private List<int> m_HttpList = new List<int>();


    public override void Init()
    {
        Instance = this;
        if (!m_InitDone)
        {
            LoadLocalSetFile();
            InitTranslateAPI();
            m_autoTranslate = false;
        }
    }

    public override void Reset()
    {
        base.Reset();

        m_autoTranslate = false;
    }


    private void SaveLocalSetFile()
    {
        // One file per role id, so each role keeps its own setting.
        string savePath = Application.persistentDataPath + Path.DirectorySeparatorChar +
                          "AutoTranslate_" +
                          CAccMgr.Instance.RID.ToString();

        try
        {
            FileStream fs = new FileStream(savePath, FileMode.Create);

            StreamWriter sw = new StreamWriter(fs);

            // StreamWriter writes the bool as the text "True" or "False".
            sw.Write(m_autoTranslate);

            sw.Close();

            fs.Close();
        }
        catch (Exception)
        {
            Debug.LogError("save SaveLocalSetFile error");
        }
    }

    private void LoadLocalSetFile()
    {
    }


    public void InitTranslateAPI()
    {

        // The Google Play Android and iOS platforms, and any non-release build, use the first key
        // pair; every other platform uses the second.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS ||
            Constants.RELEASE == false)
        {
            APP_ID = "YOUR_GP_APP_ID";
            SECRET_KEY = "YOUR_GP_SECRET_KEY";
        }
        else
        {
            APP_ID = "YOUR_APP_ID";
            SECRET_KEY = "YOUR_SECRET_KEY";
        }
    }

    IEnumerator GetCanTranslateList()
    {
        long Ticks = TimerSys.Instance.GetCurrentDateTimeLong();
        // The signature is the MD5 of the app id, the tick value and the secret, concatenated as
        // text with no separators.
        string signStr = TortaDorTools.GetMD5(APP_ID + Ticks + SECRET_KEY);

        string GET_CAN_TRANSLATE_URL_RES =
            string.Format("{0}?app_id={1}&time={2}&sign={3}",
                GET_CAN_TRANSLATE_URL,
                APP_ID,
                Ticks,
                signStr
            );

        WWWForm form = new WWWForm();
        // APP_ID must be numeric here, or int.Parse throws.
        int appIdInt = int.Parse(APP_ID);
        form.AddField("app_id", appIdInt);
        form.AddField("time", Ticks.ToString());
        form.AddField("sign", signStr);

        WWW query_get = new WWW(GET_CAN_TRANSLATE_URL_RES);


        // Polls until the request completes, yielding between checks so the frame is not blocked.
        while (!query_get.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }


        if (!string.IsNullOrEmpty(query_get.error))
        {
            CDebug.LogError("getTranslateList error" + query_get.error);
        }
        else
        {
            Debug.Log("getTranslateList suc text = " + query_get.text);

            // The reply has the form "status|payload"; only status "1" with a payload is parsed as
            // the language list.
            string[] resArr = query_get.text.Split('|');

            m_canTransInfo = JsonMapper.ToObject("");

            if (resArr.Length > 1 && resArr[0] == "1" && resArr.Length > 1)
            {
                m_canTransInfo = JsonMapper.ToObject(resArr[1]);

            }

            query_get.Dispose();

            m_InitDone = true;
        }
    }

    public bool IsAutoTranslate()
    {
        return m_autoTranslate;
    }

    public void SetAutoTranslate(bool autoTranslate)
    {
        if (m_autoTranslate != autoTranslate)
        {
            m_autoTranslate = autoTranslate;
        }
    }

    private string GetTranslateTarget(LangEnum target)
    {
        string targetLang = "";
        // Only EN, TH and ZN map to a code; every other language yields "", which DoTranslate
        // treats as "do not translate".
        if (target == LangEnum.EN)
        {
            targetLang = "en";
        }
        else if (target == LangEnum.TH)
        {
            targetLang = "th";
        }
        else if (target == LangEnum.ZN)
        {
            targetLang = "zh-CHS";
        }

        return targetLang;
    }

    public delegate void TRANSLATE_BACTH_CB(string res, int index, bool suc = false);


    public delegate void TRANSLATE_CB(string res, bool suc = false);
    /// <summary>
    /// In the pass-through cases the callback runs synchronously with the source text and suc left
    /// at false; a real request calls back later from CHttp.
    /// </summary>
    public void DoTranslate(LangEnum target, string text, TRANSLATE_CB cb, bool isAddClearList = false)
    {
        if (!m_autoTranslate)
        {
            if (cb != null)
            {
                cb.Invoke(text);
            }
            return;
        }

        string targetLang = GetTranslateTarget(target);

        if (string.IsNullOrEmpty(targetLang))
        {
            if (cb != null)
            {
                cb.Invoke(text);
            }
        }
        else
        {
            // The request id is kept only when isAddClearList is true, so only those requests can
            // be cancelled by the next batch.
            int httpID = DoTranslateCor(targetLang, text, cb);
            if (isAddClearList)
            {
                m_HttpList.Add(httpID);
            }
        }
    }


    string GetUrl(string text, string targetLang)
    {
        long Ticks = TimerSys.Instance.GetCurrentDateTimeLong();

        // This signature puts the target language in front: MD5(targetLang + APP_ID + Ticks +
        // SECRET_KEY), unlike the language-list request.
        string signStr = TortaDorTools.GetMD5(targetLang + APP_ID + Ticks + SECRET_KEY);



        LitJson.JsonData jd = new LitJson.JsonData();


        Debug.Log("try req ===" + text);

        // Only the text is URL-escaped; the other values are appended as they are.
        string nUrl = "http://translate-api.example/handle/api/translate.ashx?text=" + WWW.EscapeURL(text) + "&translateTo=" + targetLang +
                   "&app_id=" + APP_ID + "&time=" + Ticks + "&sign=" + signStr;

        return nUrl;
    }

    void HandleHttpCB(string text, string str, TRANSLATE_CB cb)
    {
        // "-1" and "-2" are failure replies, and the callback then gets the source text with suc
        // false.
        if (str != "-1" && str != "-2")
        {
            Debug.Log("trans res = >" + str + "--" + text);
            if (cb != null)
            {
                string[] resArr = str.Split('|');

                // A first field of "1" means success. The remaining fields are rejoined with '|',
                // so a translation that contains '|' survives: "1|a|b" gives "a|b" with true,
                // while "0|x" gives the source text with false.
                if (resArr.Length > 1 && resArr[0] == "1")
                {
                    string res = "";
                    for (int j = 1; j < resArr.Length; j++)
                    {
                        if (j != 1)
                        {
                            res += "|";
                        }
                        res += resArr[j];
                    }

                    cb.Invoke(res, true);
                }
                else
                {
                    cb.Invoke(text);
                }
            }
        }
        else if (cb != null)
        {
            cb.Invoke(text);
        }
    }

    private int DoTranslateCor(string targetLang, string text, TRANSLATE_CB cb)
    {
        Debug.Log("try req ===" + text);

        string nUrl = GetUrl(text, targetLang);


        // The lambda captures text and cb so the reply handler can fall back to the source string.
        int cancelId = CHttp.CHttpRequest(nUrl, (str) => { HandleHttpCB(text, str, cb); }, m_translateLimitTime);

        return cancelId;
    }


    /// <summary>
    /// Linear search where the first match wins; returns null on a miss.
    /// </summary>
    public string HitPrivateTranslateCache(string src)
    {
        for (int i = 0; i < m_privateRecordCache.cacheList.Count; i++)
        {
            if (src == m_privateRecordCache.cacheList[i].src)
            {
                return m_privateRecordCache.cacheList[i].dest;
            }
        }

        return null;
    }

    /// <summary>
    /// Appends without checking for an existing src, so a repeated source adds another entry, and
    /// the earlier one still wins on lookup.
    /// </summary>
    public void AddPrivateCache(string src, string dest)
    {
        PrivateChatTranslateCacheItem addItem = new PrivateChatTranslateCacheItem();
        addItem.src = src;
        addItem.dest = dest;
        m_privateRecordCache.cacheList.Add(addItem);
    }

    public void LoadPrivateCache()
    {
        LangEnum curLang = MultilingualSys.Instance.GetLang();
        string loadPath = Application.persistentDataPath + Path.DirectorySeparatorChar +
                          "AutoTranslate_private_cache_" +
                          curLang.ToString() + CAccMgr.Instance.RID +
                          ".bytes";

        try
        {
            // A missing file leaves the in-memory cache as it is; a loaded file replaces the whole
            // cache object.
            if (File.Exists(loadPath))
            {
                Stream fso = new FileStream(loadPath, FileMode.Open);

                m_privateRecordCache = Serializer.Deserialize<PrivateChatTranslateCache>(fso);


                fso.Close();
            }
        }
        catch (Exception)
        {
            Debug.LogError("Load LoadLocalSetFile error");
        }
    }


    public void SavePrivateCache()
    {

        LangEnum curLang = MultilingualSys.Instance.GetLang();
        string savePath = Application.persistentDataPath + Path.DirectorySeparatorChar +
                   "AutoTranslate_private_cache_" +
                   curLang.ToString() + CAccMgr.Instance.RID +
                   ".bytes";
         try
        {
            // FileMode.Create overwrites the file with the full current cache.
            FileStream fs = new FileStream(savePath, FileMode.Create);

            Serializer.Serialize<PrivateChatTranslateCache>(fs, m_privateRecordCache);

            fs.Close();
        }
        catch (Exception)
        {
            Debug.LogError("Load LoadLocalSetFile error");
        }
    }


    public void TransleateAllChatData(ChatMessageType ty, long roleID = 0)
    {
        List<CChatSys.ChatMessageItem> chatData = null;

        // Earlier tracked requests still queued are cancelled first. Their callbacks run at once
        // with "-2", which clears m_duringTrans; requests already started call back later.
        CHttp.RemoveHttpByIDs(m_HttpList);

        // With the switch off, the UI refreshes once with untranslated messages and no requests
        // are sent.
        if (!m_autoTranslate)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshOldMsgs, ty);
            return;
        }

        // The source list depends on the channel: private chat by role id, area chat by the
        // current area type, everything else by message type.
        if (ty == ChatMessageType.Private)
        {
            chatData = CChatSys.Instance.GetPrivateChatListByRoleID(roleID);
        }
        else if (ty == ChatMessageType.Area)
        {
            chatData = CChatSys.Instance.GetAreaChatDataByType(CChatSys.Instance.GetCurAreaChatType());
        }
        else
        {
            chatData = CChatSys.Instance.GetChatDataList(ty);
        }

        LangEnum curLang = MultilingualSys.Instance.GetLang();

        int translateCount = chatData.Count;

        List<string> needTranslateCache = new List<string>();

        for (int i = 0; i < chatData.Count; i++)
        {
            CChatSys.ChatMessageItem item = chatData[i];
            // An item that already has a translation is not requested again, but it still raises a
            // refresh event.
            if (!string.IsNullOrEmpty(item.m_hasSMTTranslate))
            {
                translateCount--;

                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshOldMsgs, ty);
            }
            else
            {
                // m_duringTrans stops an item from being requested twice while its reply is
                // pending; the callback clears it on both success and failure.
                if (!item.m_duringTrans)
                {
                    item.m_duringTrans = true;
                    needTranslateCache.Add(item.m_content);
                    // The last argument is true, so these requests are tracked and the next call
                    // of this method can cancel them.
                    Instance.DoTranslate(curLang, item.m_content, (res, suc) =>
                        {

                        if (suc)
                        {
                            item.m_hasSMTTranslate = res;
                        }
                        item.m_duringTrans = false;

                        translateCount--;

                        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshOldMsgs, ty);

                        // Only successful private-chat results go into the cache; writing it to
                        // disk is left to SavePrivateCache.
                        if (suc && ty == ChatMessageType.Private )
                        {
                            Instance.AddPrivateCache(item.m_content, res);
                        }
                        

                    }, true);
                }
            }
        }
    }
}
