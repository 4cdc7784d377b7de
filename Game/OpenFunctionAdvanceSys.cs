/*
 * Works out which game functions the hero's level unlocks, reading a resource table of unlock
 * entries. InitData builds a lookup by ID and a list of preview entries sorted by ConditionLevel,
 * applying server forbid overrides and server-age overrides, then sets a cursor at the first entry
 * above the hero level. GetNextOpenFunciton moves that cursor forward as the level rises. The
 * level whose unlocks were last shown is read from and written back to server-side client storage.
 * Whenever the main city window event fires, any entry unlocked above that level raises an
 * OpenNewFunction event and may start a highlight effect on its target transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class OpenFunctionAdvanceSys : ISystem
{
    /// <summary>
    /// Static flag, cleared by Reset, at the end of CheckHasNewFunctionOpen and by the
    /// animation-finished callback.
    /// </summary>
    public static bool m_hasNewFunction = false;
    public static OpenFunctionAdvanceSys Instance;
    /// <summary>
    /// Entries with nonzero ConditionLevel and openadvance == 1, sorted ascending by
    /// ConditionLevel; m_index walks this list.
    /// </summary>
    List<ResOpenNewFunctionAdvance> m_OpenNewFunctionAdvanceList = new List<ResOpenNewFunctionAdvance>();
    /// <summary>
    /// Every table entry keyed by ID, including those left out of the preview list; a duplicate ID
    /// in the table makes Add throw.
    /// </summary>
    Dictionary<int, ResOpenNewFunctionAdvance> m_functionDic = new Dictionary<int, ResOpenNewFunctionAdvance>();
    /// <summary>
    /// Cursor into m_OpenNewFunctionAdvanceList; any value outside 0..Count-1 makes GetByIndex
    /// return null.
    /// </summary>
    int m_index = -1;
    /// <summary>
    /// Highest hero level whose unlocks were already shown; while it is negative,
    /// CheckHasNewFunctionOpen reports nothing.
    /// </summary>
    int m_openedLv = -1;
    /// <summary>
    /// Hero level seen by the previous GetNextOpenFunciton call, so repeat calls at the same level
    /// skip advancing the cursor.
    /// </summary>
    int m_lastCallHeroLv;
    bool m_hasInitData = false;
    /// <summary>
    /// Table ConditionLevel saved before the override is applied (-1 means not overridden yet),
    /// used to restore the entry later; m_3v3OpenLv does the same for the 3v3 entry.
    /// </summary>
    int m_tiantiOpenLv = -1;
    int m_3v3OpenLv = -1;
    /// <summary>
    /// IDs the server marked with flag 1; InitData pushes their ConditionLevel to 101.
    /// </summary>
    List<int> m_forbitFunctionIDLs = new List<int>();
    public override void Init()
    {
        base.Init();
        Instance = this;
        InitData();
        // Returns null while m_openedLv is still negative, which holds until PullOpenedData's
        // response arrives.
        CheckHasNewFunctionOpen();
        // Each time the main city window is shown, check whether an unlock animation should play.
        EventSys.Instance.AddHander(EEventType.UI_Msg_InMainCityWindow, (eventId, param1, param2) =>
        {
            CheckCanPlayOpenedAnimation();
        });
    }

    /// <summary>
    /// Clears the built data so the next getter call rebuilds it through InitData; the forbid list
    /// and saved arena levels are kept.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_hasNewFunction = false;
        m_OpenNewFunctionAdvanceList.Clear();
        m_functionDic.Clear();
        m_lastCallHeroLv = 0;
        m_index = 1;
        m_hasInitData = false;
        m_openedLv = -1;
    }

    public void PullOpenedData()
    {
        CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.EST_OpenFunction, (msg) =>
        {
            string storeValue = msg.body.clientstoreGetRsp.value;
            // If parsing fails, TryParse leaves m_openedLv at 0 and the clamp below raises it to
            // 1; "35" gives 35.
            if (!int.TryParse(storeValue, out m_openedLv))
            {
                CDebug.LogError("sync opened data error " + storeValue);
            }
            // Keeps the value at least 1, which also enables CheckHasNewFunctionOpen after the
            // first response.
            m_openedLv = Mathf.Max(m_openedLv, 1);
        }, false, null,false,false,new CNetSendOption(-1, true, 8000));
    }

    public void InitForbidSys(SCSysForbidRsp data)//初始化新功能提前开放列表和禁用系统列表
    {
        // A null response still rebuilds the data, using an empty forbid list.
        m_forbitFunctionIDLs.Clear();
        if (data == null)
        {
            InitData();
            return;
        }
        for (int i = 0; i < data.forbids.Count; i++)
        {
            if (data.forbids[i].flag == 1)
            {
                m_forbitFunctionIDLs.Add(data.forbids[i].id);
            }
        }
        InitData();
    }

    /// <summary>
    /// Changes text and ConditionLevel on the table's entry objects themselves, so
    /// CheckHasNewFunctionOpen, which reads the table directly, sees the same values.
    /// </summary>
    void InitData()
    {
        m_functionDic.Clear();
        m_OpenNewFunctionAdvanceList.Clear();
        var resTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResOpenNewFunctionAdvanceList>();
        foreach (var item in resTable)
        {
            ResOpenNewFunctionAdvance resItem = (ResOpenNewFunctionAdvance)item.Value;
            switch (resItem.ID)
            {
                case (int)EnumFunctionID.EF_VIP_SHOP_OPEN_1:
                    // Fills the #STR0# placeholder with the VIP open level of the matching shop
                    // tier.
                    resItem.text = resItem.text.Replace("#STR0#", TortaDorTools.AssembleStr("VIP", VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen1)));
                    break;
                case (int)EnumFunctionID.EF_VIP_SHOP_OPEN_2:
                    resItem.text = resItem.text.Replace("#STR0#", TortaDorTools.AssembleStr("VIP", VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen2)));
                    break;
                case (int)EnumFunctionID.EF_VIP_SHOP_OPEN_3:
                    resItem.text = resItem.text.Replace("#STR0#", TortaDorTools.AssembleStr("VIP", VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen3)));
                    break;
            }
            // Turns literal backslash-n sequences from the table into real line breaks.
            resItem.text = resItem.text.Replace(@"\n", "\n");
            if(m_forbitFunctionIDLs.Contains(resItem.ID))
            {
                // Forbidden entries are treated as locked by every level comparison below level
                // 101.
                resItem.ConditionLevel = 101;
            }
            m_functionDic.Add(resItem.ID, resItem);
            // Entries with level 0 or without openadvance == 1 stay reachable by ID only.
            if (resItem.ConditionLevel != 0 && resItem.openadvance == 1)
            {
                m_OpenNewFunctionAdvanceList.Add(resItem);
            }
        }
        // Overrides run before sorting, so the adjusted levels decide the order of the shared
        // entry objects.
        ChangeTiantiOpenLv();
        Change3V3OpenLv();
        m_OpenNewFunctionAdvanceList.Sort((x, y) =>
        {
            return x.ConditionLevel - y.ConditionLevel;
        });
        // Example: levels [5, 10, 20] and hero level 10 put m_index at 2; if no entry is above the
        // hero level, m_index keeps its previous value.
        int heroLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        for (int i = 0; i < m_OpenNewFunctionAdvanceList.Count; i++)
        {
            ResOpenNewFunctionAdvance item = m_OpenNewFunctionAdvanceList[i];
            if (heroLevel < item.ConditionLevel)
            {
                m_index = i;
                break;
            }
        }
        m_hasInitData = true;
    }

    /// <summary>
    /// If m_openServerTime is below a platform-dependent constant, the arena entry's ConditionLevel
    /// is replaced by another constant, with the table value saved once; otherwise a saved value is
    /// put back.
    /// </summary>
    void ChangeTiantiOpenLv()
    {
        int openLv = int.MaxValue;
        if(TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex)
        {
           openLv = (int)ConstantsData.GetValue(809091);
        }
        else
        {
           openLv = (int)ConstantsData.GetValue(809090);
        }
        if(CAccMgr.Instance.m_openServerTime < openLv)
        {
            // The dictionary indexer throws if the table has no entry with this ID.
            var timaBiResTable = m_functionDic[(int)EnumFunctionID.EF_GODDNESS_AREANA];
            if(m_tiantiOpenLv == -1)
            {
                m_tiantiOpenLv = timaBiResTable.ConditionLevel;
            }
            timaBiResTable.ConditionLevel = (int)ConstantsData.GetValue(809092);
            m_functionDic[(int)EnumFunctionID.EF_GODDNESS_AREANA] = timaBiResTable;
        }
        else
        {
            if (m_tiantiOpenLv != -1)
            {
                var timaBiResTable = m_functionDic[(int)EnumFunctionID.EF_GODDNESS_AREANA];
                timaBiResTable.ConditionLevel = m_tiantiOpenLv;
                m_functionDic[(int)EnumFunctionID.EF_GODDNESS_AREANA] = timaBiResTable;
            }
        }
    }

    /// <summary>
    /// Same override and restore pattern for the 3v3 entry, with a single threshold for all
    /// platforms.
    /// </summary>
    void Change3V3OpenLv()
    {
        int openLv = (int)ConstantsData.GetValue(806129); ;
        if (CAccMgr.Instance.m_openServerTime < openLv)
        {
            var timaBiResTable = m_functionDic[(int)EnumFunctionID.EF_3V3_ARANA];
            if (m_3v3OpenLv == -1)
            {
                m_3v3OpenLv = timaBiResTable.ConditionLevel;
            }
            timaBiResTable.ConditionLevel = (int)ConstantsData.GetValue(806131);
            m_functionDic[(int)EnumFunctionID.EF_3V3_ARANA] = timaBiResTable;
        }
        else
        {
            if (m_3v3OpenLv != -1)
            {
                var timaBiResTable = m_functionDic[(int)EnumFunctionID.EF_3V3_ARANA];
                timaBiResTable.ConditionLevel = m_3v3OpenLv;
                m_functionDic[(int)EnumFunctionID.EF_3V3_ARANA] = timaBiResTable;
            }
        }
    }
    /// <summary>
    /// Returns the next entry unlocking above the current hero level, or null in pre-publish builds
    /// or once the list is exhausted.
    /// </summary>
    public ResOpenNewFunctionAdvance GetNextOpenFunciton()
    {
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return null;
        }
        if (!m_hasInitData)
        {
            InitData();
        }
        int heroLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        if (m_lastCallHeroLv == heroLevel)
        {
            return GetByIndex();
        }
        m_lastCallHeroLv = heroLevel;
        ResOpenNewFunctionAdvance opFuction = GetByIndex();
        if (opFuction == null)
        {
            return null;
        }
        // The cursor entry is still above the hero level, so it is still the next unlock.
        if(opFuction.ConditionLevel > heroLevel)//比较同一等级
        {
            return GetByIndex();
        }
        // Skips entries already reached. Example: levels [5, 10, 20], m_index 0, hero level 12
        // moves m_index to 2 and returns the level-20 entry.
        while(opFuction.ConditionLevel <= heroLevel && m_index < m_OpenNewFunctionAdvanceList.Count)
        {
            m_index++;
            if(GetByIndex() == null)
            {
                return null;
            }
            opFuction = GetByIndex();
        }
        return GetByIndex();
    }

    /// <summary>
    /// When the EF_TRAIN switch is off, its entry is skipped by advancing m_index for good and
    /// retrying recursively.
    /// </summary>
    ResOpenNewFunctionAdvance GetByIndex()
    {
        if (m_index >= 0 && m_index < m_OpenNewFunctionAdvanceList.Count)
        {
            if (m_OpenNewFunctionAdvanceList[m_index].ID == (int)EnumFunctionID.EF_TRAIN && !FunctionSwitchSys.Instance.GetFunctionSwitch((int)EnumFunctionID.EF_TRAIN))//坐骑功能显示与开启等级修改
            {
                m_index++;
                return GetByIndex();
            }
            return m_OpenNewFunctionAdvanceList[m_index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Builds data on first use; returns null for an unknown ID.
    /// </summary>
    public ResOpenNewFunctionAdvance GetFunctionByID(int id)
    {
        if(!m_hasInitData)
        {
            InitData();
        }
        if(m_functionDic.ContainsKey(id))
        {
            return m_functionDic[id];
        }
        return null;
    }

    /// <summary>
    /// Returns -1 when no entry has this ID.
    /// </summary>
    public int GetConditionLevelByFunction(EnumFunctionID id)
    {
        if (!m_hasInitData)
        {
            InitData();
        }
        int functionId = (int)id;
        if (m_functionDic.ContainsKey(functionId))
        {
            return m_functionDic[functionId].ConditionLevel;
        }
        return -1;
    }

    public int GetConditionLevelByID(int id)
    {
        if (!m_hasInitData)
        {
            InitData();
        }
        return GetConditionLevelByFunction((EnumFunctionID)id);
    }

    /// <summary>
    /// Returns an empty string when the entry needs no stage or the stage data is not found.
    /// Difficulties 1 to 4 map to texts and others to an empty string; the chapter is shown minus
    /// 100, so chapter 103, stage 5 gives "3" and "5".
    /// </summary>
    public string GetConditionStageStr(ResOpenNewFunctionAdvance item)
    {
        if(item.ConditionStage == 0)
        { 
            return "";
        }
        var level = CFuBenSys.Instance.getLevelDataById(item.ConditionStage);
        if(level == null)
        {
            return "";
        }
        string str;
        switch(level.m_difficult)
        {
            case 1:
                str = TextData.GetText(EnumText.ET_OpenNewFunctionDif1);
                break;
            case 2:
                str = TextData.GetText(EnumText.ET_OpenNewFunctionDif2);
                break;
            case 3:
                str = TextData.GetText(EnumText.ET_OpenNewFunctionDif3);
                break;
            case 4:
                str = TextData.GetText(EnumText.ET_OpenNewFunctionDif4);
                break;
            default:
                str = "";
                break;
        }
        return TextData.GetText(EnumText.ET_OpenNewFunctionStageTip, 
        (level.m_chapterId - 100).ToString(),level.m_stage.ToString(), str);
    }

    /// <summary>
    /// Scans the whole table, not the preview list, for entries with ConditionLevel above
    /// m_openedLv and at most the hero level, and only when the hero level is above 1. It returns
    /// the one with the highest level; on a tie the first one found stays.
    /// </summary>
    public ResOpenNewFunctionAdvance CheckHasNewFunctionOpen()
    {
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return null;
        }
        if(m_openedLv < 0)
        {
            return null;
        }
        var resTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResOpenNewFunctionAdvanceList>();
        ResOpenNewFunctionAdvance result = null;
        foreach (var item in resTable)
        {
            ResOpenNewFunctionAdvance resItem = (ResOpenNewFunctionAdvance)item.Value;
            if (resItem.ID == (int)EnumFunctionID.EF_TRAIN && !FunctionSwitchSys.Instance.GetFunctionSwitch((int)EnumFunctionID.EF_TRAIN))//坐骑功能显示与开启等级修改
            {
                continue;
            }
            if (resItem.ConditionLevel <= CAccMgr.Instance.Level && resItem.ConditionLevel > m_openedLv && CAccMgr.Instance.Level > 1)
            {
                if (result == null)
                {
                    result = resItem;
                }
                else
                {
                    if (result.ConditionLevel < resItem.ConditionLevel)
                    {
                        result = resItem;
                    }
                }
                m_hasNewFunction = true;
            }
        }
        m_hasNewFunction = false;
        return result;
    }

    void SendOpenedFunctionAnimation()
    {
        // Stores m_openedLv on the server; the response is ignored.
        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.EST_OpenFunction, m_openedLv.ToString(), (msg)=>{});
    }

    void CheckCanPlayOpenedAnimation()
    {
        if(HandleMessageWindow.m_isPlayingAnimation)
        {
            return;
        }
        ResOpenNewFunctionAdvance item = CheckHasNewFunctionOpen();
        if(item == null)
        {
            return;
        }

        // The event is raised and the level stored before the destination checks, so entries
        // without a destination are also marked as shown.
        EventSys.Instance.AddEventNow(EEventType.OpenNewFunction, item.ID, null);
        m_openedLv = CAccMgr.Instance.Level;
        SendOpenedFunctionAnimation();
        if (item.destination == null || item.destination.Equals(""))//在主城有动画
        {
            return;
        }
        TortaDorWindowEnum windowId;
        // An unknown window name falls back to the 2D main city window.
        if(!EnumParser<TortaDorWindowEnum>.TryParse(item.window,out windowId))
        {
            windowId = TortaDorWindowEnum.mainCity2D_ui_window;
        }
        var root = TortaDorWindowMgr.Instance.GetWindowRoot(windowId,item.luawindow);
        if(root == null)
        {
            return;
        }
        string transName = item.destination;
        // A "Root" suffix is removed for the transform lookup ("ShopRoot" becomes "Shop"), while
        // the full name is passed to the 3D main city window to bring that building into view.
        if(transName.EndsWith("Root", StringComparison.Ordinal))
        {
            transName = transName.Substring(0, transName.Length - 4);
        }
        Transform trans = root.GetTrans(transName);
        if(trans == null)
        {
            return;
        }
        if(item.destination.EndsWith("Root", StringComparison.Ordinal))
        {
            HandleMainCity3DWindow windowRoot = GameObject.Find(@"mainCity3D_ui_window").GetComponent<WindowRoot>() as HandleMainCity3DWindow;
            windowRoot.SetBuildingInScreen(item.destination);
        }
        // When the message window animation finishes, the level is stored again and the flag
        // cleared.
        HandleMessageWindow.m_playAninFinishCB = delegate ()
        {
            m_openedLv = CAccMgr.Instance.Level;
            SendOpenedFunctionAnimation();
            m_hasNewFunction = false;
        };
        // The effect event is sent only for entries with no Lua window.
        if (!item.destination.Equals("") && item.luawindow.Equals(""))
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandleNewFunctionOpen, new OpenFunctionEffectData(item.ID, trans, true), null);
        }
    }
}
