/*
 * Runs a popup that merges three same-ID items into one higher item, for either the FuWen kind or
 * the WingSign kind, chosen by the window state. On opening it reads the selected item from the
 * matching system. It then fills three input frames and one result frame, and stores the chosen
 * inputs in m_useList; the compose buttons read the same list. The static comType decides whether
 * a hole (equip) or a bag (unequip) request is sent. On success an effect plays, and
 * m_isPlayAnimal blocks bag-refresh events until a two-second coroutine refreshes, closes or shows
 * the reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class HandleComposeCommonWindow : WindowRoot
{
    /// <summary>
    /// Static, so it is shared by every instance and must be set through SetBagComposeType or
    /// SetHoleComposeType before the window opens. It controls whether the all-select button is
    /// shown and which request the single compose sends. With None, neither send branch runs.
    /// </summary>
    public static HandleComposeCommonWindow.ComposeType comType;

    /// <summary>
    /// Set from the state passed to InitWindow and used by every branch that splits FuWen from
    /// WingSign.
    /// </summary>
    public WingType m_winType;
    private Transform m_highItemRootTrans;
    private Transform m_lowItemRootTrans;
    private Transform m_costLabelTrans;
    private Transform m_composeBtnTrans;
    private Transform m_allComposeBtnTrans;

    /// <summary>
    /// Holds the inputs chosen for the compose. These are CFuWenSys.CBagData or
    /// CWingSignSysData.CWingSignBagItem objects, depending on m_winType. The display fills at most
    /// three. The all-select path refills it with a multiple of three.
    /// </summary>
    private List<object> m_useList = new List<object>();
    /// <summary>
    /// Recipe found by the selected item's info ID. It supplies the result ID for the preview and
    /// the cost shown by InitCostCoin.
    /// </summary>
    private Compose m_compose;
    private bool m_open;
    /// <summary>
    /// Written by ref in InitNextLevelFuWen. When it is above zero, a single FuWen compose first
    /// asks for confirmation and shows this value.
    /// </summary>
    private int m_remainExp;
    private Transform m_fxTrans;
    /// <summary>
    /// Set by both success callbacks and cleared by CloseWindow or DelayRefresh. While it is true,
    /// the bag-refresh handlers do nothing, so the frames are not redrawn during the effect.
    /// </summary>
    private bool m_isPlayAnimal;
    /// <summary>
    /// The selected item's bag entry, or one built when it is not in the bag. In hole compose it is
    /// taken out of the list that is sent.
    /// </summary>
    private object m_selectBagData;
    /// <summary>
    /// Current selection, read from CFuWenSys or CWingSignSys. After a bag compose it may be
    /// replaced by another bag entry of the same ID.
    /// </summary>
    private object m_selectComposeObject;

    public static void SetBagComposeType()
    {
        comType = ComposeType.BagCompose;
    }

    public static void SetHoleComposeType()
    {
        comType = ComposeType.HoleCompose;
    }

    public enum WingType
    {
        FuWen,
        WingSign,

        Max
    }

    public enum ComposeType
    {
        None,
        HoleCompose,
        BagCompose,
    }
    /// <summary>
    /// The state indexes WingType. Values outside 0..Max-1 close the window by calling itself with
    /// open false; for example, state 2 (Max) or -1 closes it. The base window is initialised
    /// before this check, so a bad state still runs the base setup first.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        m_open = open;
        if (state >= (int)WingType.Max || state < 0)
        {
            InitWindow(false);
            return;
        }
        else
        {
            m_winType = (WingType)state;
        }

        if (open)
        {
            // Cancels any Invoke-scheduled calls on this component before the content is rebuilt.
            CancelInvoke();
            InitWindowDetail();
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    /// <summary>
    /// Looks up the fixed transforms once. It also registers two bag-refresh handlers, and each
    /// acts only while the window is open, no effect is playing and the window kind matches the
    /// event.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_highItemRootTrans = GetTrans(GetTrans("content"),"item2");
        m_lowItemRootTrans = GetTrans(GetTrans("content"), "item1");
        m_costLabelTrans = GetTrans("txt_cost");
        m_composeBtnTrans = GetTrans("btn_compose");
        m_allComposeBtnTrans = GetTrans("btn_all_select");

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, (et, p1, p2) =>
        {
            if (m_open && !m_isPlayAnimal)
            {
                if (m_winType == WingType.FuWen)
                {
                    InitFuWenLeftWindow();
                }
            }
        });
        // Unlike the FuWen handler, this one calls InitWingSignWindow, so it re-reads the
        // selection from CWingSignSys before redrawing.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWingSignWindowBag, (et, p1, p2) =>
        {
            if (m_open && !m_isPlayAnimal)
            {
                if (m_winType == WingType.WingSign)
                {
                    InitWingSignWindow();
                }
            }
        });

        SetLabel(GetTrans("note"), TextData.GetText(185056));
        SetLabel(GetTrans(m_composeBtnTrans, "label"), TextData.GetText(185057));
        SetLabel(GetTrans(m_allComposeBtnTrans, "label"), TextData.GetText(185058));
        m_fxTrans = GetTrans("fx_fuwen_hecheng");
    }

    /// <summary>
    /// Resets the effect, the button gray state and the flag left over from a previous compose. The
    /// all-select button is visible only in BagCompose mode.
    /// </summary>
    private void InitWindowDetail()
    {
        SetActive(m_fxTrans, false);
        BtnGray(false);
        m_isPlayAnimal = false;

        SetActive(m_allComposeBtnTrans, comType == ComposeType.BagCompose);

        switch (m_winType)
        {
            case WingType.FuWen:
                {
                    InitFuWenWindow(); break;
                }
            case WingType.WingSign:
                {
                    InitWingSignWindow(); break;
                }
        }
    }

    /// <summary>
    /// Draws only when the selection has item info and base data. Otherwise the frames are left as
    /// they were.
    /// </summary>
    private void InitFuWenWindow()
    {
        m_selectComposeObject = CFuWenSys.Instance.m_select_composeItem;
        CFuWenSys.CFuWenData data = m_selectComposeObject as CFuWenSys.CFuWenData;
        if (data != null && data.m_itemInfo != null && data.m_baseData != null)
        {
            InitFuWenLeftWindow();
        }
    }
    private void InitWingSignWindow()
    {
        m_selectComposeObject = CWingSignSys.Instance.m_dataManager.m_select_composeItem;
        CWingSignSysData.CWingSignItem data = m_selectComposeObject as CWingSignSysData.CWingSignItem;
        if (data != null && data.m_itemInfo != null && data.m_signInfo != null)
        {
            InitWingSignLeftWindow();
        }
    }

    /// <summary>
    /// Resets frame1 to frame3. Each gets its lock shown, only the subtree of the current kind
    /// active, and an empty icon and label. The InitCurLevel methods unlock only the frames they
    /// fill, so with two inputs the third frame stays locked.
    /// </summary>
    private void ResetCurLevelStatus()
    {
        for (int i = 1; i <= 3; i++)
        {
            Transform lowItemTrans = GetTrans(m_lowItemRootTrans, "frame" + i);
            Transform curItemTrans = null;
            Transform fuwenItemTrans = GetTrans(lowItemTrans, "fuwen_root");
            Transform signItemTrans = GetTrans(lowItemTrans, "wing_sign_root");
            SetActive(GetTrans(lowItemTrans, "lock"), true);
            if (m_winType == WingType.FuWen)
            {
                curItemTrans = fuwenItemTrans;
                SetActive(fuwenItemTrans, true);
                SetActive(signItemTrans, false);
                InitToolTipsFuWen(lowItemTrans, null, null, true);
                SetLabel(GetTrans(lowItemTrans, "lock"), TextData.GetText(185055));
            }
            else if (m_winType == WingType.WingSign)
            {
                curItemTrans = signItemTrans;
                InitToolShowItem(lowItemTrans, null, true);
                SetActive(signItemTrans, true);
                SetActive(fuwenItemTrans, false);
                SetLabel(GetTrans(lowItemTrans, "lock"), "[ff0e0e]" + TextData.GetText(191030));
            }
            SetActive(GetTrans(curItemTrans, "ico"), false);
            SetLabel(GetTrans(curItemTrans, "label"), "");
        }
    }

    /// <summary>
    /// Shows only the last cost entry, and only when there is more than one; with two entries,
    /// cost[1] sets the icon and amount. With zero or one entry, the sprite and label keep their
    /// earlier values.
    /// </summary>
    private void InitCostCoin(Compose compose)
    {
        if(null == compose)
        {
            return;
        }
        int costNum = compose.cost.Count;
        if (costNum > 1)
        {
            ResItem costResItem = ResourceSys.Instance.GetEntry<ResItemsList>(compose.cost[costNum - 1].id) as ResItem;
            if (costResItem != null)
            {
                SetSprite(GetTrans("money"), costResItem.icon1);
            }
            SetLabel(m_costLabelTrans, compose.cost[costNum - 1].num);
        }
    }

    /// <summary>
    /// The order matters: the reset comes first, then the inputs fill m_useList, which the result
    /// preview reads to compute the experience.
    /// </summary>
    void InitFuWenLeftWindow()
    {
        ResetCurLevelStatus();
        InitCurLevelFuWens();
        InitNextLevelFuWen();
    }

    /// <summary>
    /// Builds m_useList with the selected item's bag entry first, then up to two other same-ID bag
    /// entries, ordered by Sort_Func. For example, with four same-ID entries including the selected
    /// one, the copy holds four; removing the selection leaves three; after sorting, the first two
    /// are added, giving three inputs.
    /// </summary>
    private void InitCurLevelFuWens()
    {
        if(m_selectComposeObject == null)
        {
            return;
        }
        CFuWenSys.CFuWenData token = m_selectComposeObject as CFuWenSys.CFuWenData;
        if (token.IsNull() == true || token.m_baseData == null)
        {
            return;
        }
        m_useList.Clear();
        List<CFuWenSys.CBagData> tmpSameIdLIst = CFuWenSys.Instance.GetSameIDListFromBag(token.m_baseData.m_ID);
        List<object> tmpCopyList = CopyObjectList(tmpSameIdLIst);
        // The lookup uses both the item ID and the case ID, so it finds this exact entry and not
        // just any entry of the same ID.
        m_selectBagData = CFuWenSys.Instance.GetBagDataByID( new CFuWenSys.CFuWenBagID(token.m_baseData.m_ID, token.m_baseData.m_caseID));
        if (m_selectBagData == null)
        {
            // The selection may be in a hole and not in the bag. If that hole holds an item of the
            // same ID, a bag entry with count 1 is built for it. Otherwise the method returns with
            // m_useList empty, and a compose click then only shows a tip.
            CFuWenSys.CFuWenData holeData = CFuWenSys.Instance.GetHoleDataByPosAndIndex(token.m_pos, token.m_baseData.m_attrType);
            if (holeData != null && holeData.m_baseData != null && holeData.m_baseData.m_ID == token.m_baseData.m_ID)
            {
                m_selectBagData = new CFuWenSys.CBagData(token,1);
            }
            else
            {
                return;
            }
        }
        else 
        {
            // Removes the selection from the candidates so it is not counted twice.
            tmpCopyList.Remove(m_selectBagData);
        }
        m_useList.Add(m_selectBagData);
        tmpCopyList.Sort( (x,y)=>{
            CFuWenSys.CBagData tmpDataX = x as CFuWenSys.CBagData;
            CFuWenSys.CBagData tmpDatay = y as CFuWenSys.CBagData;
            return Sort_Func(tmpDataX, tmpDatay);        
        });
        for(int i=0;i<tmpCopyList.Count;i++)
        {
            if (m_useList.Count >= 3)
            {
                break;
            }
            m_useList.Add(tmpCopyList[i]);
        }
        // Each input fills the frame at its own index and unlocks it.
        for(int i=0;i< m_useList.Count;i++)
        {
            CFuWenSys.CBagData usedBagData = m_useList[i] as CFuWenSys.CBagData;

            Transform curItemRootTrans = GetTrans(m_lowItemRootTrans, "frame" + (i+1));
            Transform fuwenItemTrans = GetTrans(curItemRootTrans, "fuwen_root");
            Transform curItemTrans = GetTrans(fuwenItemTrans, "ico");
            
            SetActive(curItemTrans,true);
            SetActive(GetTrans(curItemRootTrans, "lock"), false);

            CheckGemIsCanShow(curItemTrans, usedBagData.m_item,true,curItemTrans);
            InitToolTipsFuWen(curItemRootTrans, new CFuWenSys.CFuWenData(usedBagData.m_item.ID), null,false);
            SetSprite(curItemTrans, usedBagData.m_data.m_itemInfo.icon);
            // Level 0 shows no text; level 3 shows "+3".
            if (usedBagData.m_data.m_baseData.m_level > 0)
            {
                SetLabel(GetTrans(fuwenItemTrans, "label"), "+" + usedBagData.m_data.m_baseData.m_level);
            }
            else
            {
                SetLabel(GetTrans(fuwenItemTrans, "label"), "");
            }
        }
    }
    /// <summary>
    /// Finds the result item in the bag, or builds one with count 0 so the preview still has item
    /// info. It adds up the experience the inputs provide to predict the result level, and stores
    /// the leftover in m_remainExp.
    /// </summary>
    private void InitNextLevelFuWen()
    {
        m_compose = CombainWindow.GetComposeFuWenByDebrisID((m_selectComposeObject as CFuWenSys.CFuWenData).m_itemInfo.ID);
        // Typed copy of the inputs, because CalExpProvide takes CBagData and not object.
        List<CFuWenSys.CBagData> tmpCopyList = CopyList_FuWen(m_useList);

        if (m_compose != null)
        {
            CFuWenSys.CBagData data = CFuWenSys.Instance.GetBagDataByID(new CFuWenSys.CFuWenBagID(m_compose.ID)); 
            if (data == null)
            {
                data = new CFuWenSys.CBagData(m_compose.ID, 0);
            }
            SetLabel(GetTrans("txt_title"), TextData.GetText(3001) + data.m_data.m_itemInfo.name);

            SetActive(GetTrans(m_highItemRootTrans, "wing_sign_root"),false);
            Transform curItemRootTrans = GetTrans(m_highItemRootTrans, "fuwen_root");
            SetActive(curItemRootTrans, true);
            Transform curItemTrans = GetTrans(curItemRootTrans, "ico");
            SetSprite(curItemTrans, data.m_data.m_itemInfo.icon);
            CheckGemIsCanShow(curItemTrans, data.m_item, true, curItemTrans);
            InitToolTipsFuWen(curItemRootTrans, data.m_data);
            int newLevel = CFuWenSys.GetFuWenLevelByAddExp(data.m_data, CFuWenSys.CalExpProvide(tmpCopyList), ref m_remainExp);
            // A positive predicted level is shown in place of the count owned. Otherwise the count
            // of the result already in the bag is shown.
            if (newLevel > 0)
            {
                SetLabel(GetTrans(m_highItemRootTrans, "txt_level"), "+" + newLevel);
                SetLabel(GetTrans(m_highItemRootTrans,"txt_num"),"");
            }
            else
            {
                SetLabel(GetTrans(m_highItemRootTrans, "txt_level"), "");
                SetLabel(GetTrans(m_highItemRootTrans, "txt_num"), data.m_num);
            }
            
            InitCostCoin(m_compose);
        }
    }

    void InitWingSignLeftWindow()
    {
        ResetCurLevelStatus();
        InitCurLevelWingSigns();
        InitNextLevelWingSign();
    }

    /// <summary>
    /// Unlike the FuWen path, the selected bag item goes first only when token.m_holeIndex is above
    /// zero, and the remaining slots take same-ID bag items unsorted, in bag order. An item built
    /// because it was missing from the bag is never added to the list.
    /// </summary>
    private void InitCurLevelWingSigns()
    {
        CWingSignSysData.CWingSignItem token = m_selectComposeObject as CWingSignSysData.CWingSignItem;
        m_useList.Clear();
        List<CWingSignSysData.CWingSignBagItem> tmpSameIdLIst = CWingSignSys.Instance.m_dataManager.GetSameIDListFromBag(token.m_key.m_ID);
        List<object> tmpCopyList = CopyObjectList(tmpSameIdLIst);
        m_selectBagData = CWingSignSys.Instance.m_dataManager.GetBagItem(new CWingSignSysData.CWingSignKey(token.m_key.m_ID,token.m_key.m_caseID));
        if (m_selectBagData == null)
        {
            m_selectBagData = new CWingSignSysData.CWingSignBagItem(token.m_key.m_ID, token.m_key.m_caseID, 0, 1, 1);
        }
        else
        {
            if (token.m_holeIndex > 0)
            {
                m_useList.Add(m_selectBagData);
            }
        }
        for (int i = 0; i < tmpCopyList.Count; i++)
        {
            if (m_useList.Count >= 3)
            {
                break;
            }
            m_useList.Add(tmpCopyList[i]);
        }
        for (int i = 0; i < m_useList.Count; i++)
        {
            CWingSignSysData.CWingSignBagItem usedBagItem = m_useList[i] as CWingSignSysData.CWingSignBagItem;

            Transform curItemRootTrans = GetTrans(m_lowItemRootTrans, "frame" + (i + 1));
            Transform signItemTrans = GetTrans(curItemRootTrans, "wing_sign_root");
            Transform curItemTrans = GetTrans(signItemTrans, "ico");
            SetActive(curItemTrans, true);
            SetActive(GetTrans(curItemRootTrans, "lock"), false);
            // An entry that fails these checks still has its frame unlocked with the icon active,
            // but no sprite or tooltip is set.
            if (usedBagItem != null && usedBagItem.m_sign != null && usedBagItem.m_sign.m_signInfo != null && usedBagItem.m_sign.m_itemInfo != null)
            {
                CheckGemIsCanShow(curItemTrans, usedBagItem.m_sign.m_itemInfo, true, curItemTrans);
                InitToolShowItem(curItemRootTrans, usedBagItem.m_sign.m_itemInfo);
                SetSprite(curItemTrans, usedBagItem.m_sign.m_itemInfo.icon);
                SetLabel(GetTrans(signItemTrans, "label"), "");
                SetItemQulity(GetTrans(signItemTrans, "quality"), usedBagItem.m_sign.m_itemInfo);
            }
        }
    }
    /// <summary>
    /// Same result preview as the FuWen path, but it always shows the count owned and never a
    /// predicted level. A missing result is built as a bag item so that its sign info can still be
    /// shown.
    /// </summary>
    private void InitNextLevelWingSign()
    {
        m_compose = CombainWindow.GetComposeByDebrisID((m_selectComposeObject as CWingSignSysData.CWingSignItem).m_itemInfo.ID);

        if (m_compose != null)
        {
            CWingSignSysData.CWingSignBagItem data = CWingSignSys.Instance.m_dataManager.GetBagItem(new CWingSignSysData.CWingSignKey(m_compose.ID));
            if (data == null)
            {
                data = new CWingSignSysData.CWingSignBagItem(m_compose.ID, 0, 0, -1, 1);
            }
            SetLabel(GetTrans("txt_title"), TextData.GetText(3001) + data.m_sign.m_itemInfo.name);

            SetActive(GetTrans(m_highItemRootTrans, "fuwen_root"), false);
            Transform curItemRootTrans = GetTrans(m_highItemRootTrans, "wing_sign_root");
            SetActive(curItemRootTrans, true);
            Transform curItemTrans = GetTrans(curItemRootTrans, "ico");
            SetSprite(curItemTrans, data.m_sign.m_itemInfo.icon);
            SetItemQulity(GetTrans(curItemRootTrans, "quality"), data.m_sign.m_itemInfo);
            CheckGemIsCanShow(curItemTrans, data.m_sign.m_itemInfo, true, curItemTrans);
            InitToolShowItem(curItemRootTrans, data.m_sign.m_itemInfo);
            SetLabel(GetTrans(m_highItemRootTrans, "txt_level"), "");
            SetLabel(GetTrans(m_highItemRootTrans, "txt_num"), data.m_num);

            InitCostCoin(m_compose);
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name. The close button and the background both close the
    /// window.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        var name = gb.name;
        switch (name)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                break;
            case "btn_compose":
                OnComposeClick();
                break;
            case "btn_all_select":
                OnComposeClick(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both modes require three entries in the displayed m_useList before going on. This holds even
    /// for all-select, which rebuilds the list afterwards.
    /// </summary>
    private void OnComposeClick(bool isAll = false)
    {
        if (m_useList.Count < 3)
        {
            if (m_winType == WingType.FuWen)
            {
                ShowTips(TextData.GetText(185063));
            }
            else
            {
                ShowTips(TextData.GetText(191030));
            }
        }
        else
        {
            switch (m_winType)
            {
                case WingType.FuWen:
                    {
                        OnComposeClick_FuWen(isAll);
                        break;
                    }
                case WingType.WingSign:
                    {
                        OnComposeClick_WingSign(isAll);
                        break;
                    }
            }
        }
    }


    /// <summary>
    /// Success callback for a hole compose. The effect is switched off and then on again, so it is
    /// re-enabled even when it is already active from an earlier compose.
    /// </summary>
    private void OnEquipComposeReqCB()
    {
        m_isPlayAnimal = true;
        SetActive(m_fxTrans, false);
        SetActive(m_fxTrans, true); 
        switch (m_winType)
        {
            case WingType.FuWen:
                {
                    OnEquipComposeReqCB_FuWen(); break;
                }
            case WingType.WingSign:
                {
                    OnEquipComposeReqCB_WingSign(); break;
                }
        }
    }
    /// <summary>
    /// Success callback for a bag compose. composeID and obtainNum reach the reward popup. Both
    /// coroutines wait two seconds, so the redraw and the reward window appear together after the
    /// effect.
    /// </summary>
    private void OnUnEquipComposeReqCB(int composeID ,int obtainNum)
    {
        m_isPlayAnimal = true;
        SetActive(m_fxTrans, false);
        SetActive(m_fxTrans, true);
        switch (m_winType)
        {
            case WingType.FuWen:
                {
                    OnUnEquipComposeReqCB_FuWen(); break;
                }
            case WingType.WingSign:
                {
                    OnUnEquipComposeReqCB_WingSign(); break;
                }
        }
        StartCoroutine(DelayRefresh());
        StartCoroutine(ShowObtainItemWindow(composeID, obtainNum));
    }
    /// <summary>
    /// Builds a single reward of id × num. It clears the result window's callback and places the
    /// reward in the UI data pool before opening the window, so the data is there when the window
    /// opens.
    /// </summary>
    IEnumerator ShowObtainItemWindow(int id, int num)
    {
        yield return new WaitForSeconds(2.0f);
        List<RewardItem> rewardItemList = new List<RewardItem>();
        RewardItem newItem = new RewardItem(id, num);
        rewardItemList.Add(newItem);
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardItemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
    }

    /// <summary>
    /// Clears the flag before closing, so bag events are handled again when the window is next
    /// opened.
    /// </summary>
    IEnumerator CloseWindow()
    {
        yield return new WaitForSeconds(2.0f);
        m_isPlayAnimal = false;
        InitWindow(false);
    }
    /// <summary>
    /// After the effect it unblocks events and buttons, then redraws from m_selectComposeObject as
    /// it is now, which the success callbacks may have replaced.
    /// </summary>
    IEnumerator DelayRefresh()
    {
        yield return new WaitForSeconds(2.0f);
        m_isPlayAnimal = false;
        BtnGray(false);
        if (m_winType == WingType.FuWen)
        {
            InitFuWenLeftWindow();
        }
        else if (m_winType == WingType.WingSign)
        {
            InitWingSignLeftWindow();
        }
    }

    /// <summary>
    /// A failure only re-enables the buttons; m_useList and the frames keep their state.
    /// </summary>
    private void OnEquipComposeReqFailCB()
    {
        BtnGray(false);
    }

    /// <summary>
    /// true grays both compose buttons and false restores them.
    /// </summary>
    private void BtnGray(bool enabe)
    {
        SetGray(m_composeBtnTrans, enabe);
        SetGray(m_allComposeBtnTrans, enabe);
    }

    /// <summary>
    /// When the selection cannot be composed, the cost check chooses between the not-enough-money
    /// window and a plain tip. All-select always sends a bag (unequip) request, whatever comType
    /// is. It takes the largest multiple of three from the same-ID bag list: seven entries give six
    /// inputs and obtainNum 2, and fewer than three give an empty list and obtainNum 0.
    /// </summary>
    void OnComposeClick_FuWen(bool isAll = false)
    {
        CFuWenSys.CFuWenData token = m_selectComposeObject as CFuWenSys.CFuWenData;
        if (token != null && token.m_baseData != null)
        {
            if (CFuWenSys.Instance.CheckFuWenCanCompose(token) == false)
            {
                if (CWingSignSys.Instance.m_dataManager.CheckComposeCostEnough(token.m_baseData.m_ID) == false)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000);
                }
                else
                {
                    ShowTips(TextData.GetText(185064));
                }
                return;
            }
            if (isAll == true)
            {
                m_useList.Clear();
                List<CFuWenSys.CBagData> tmpSameIdLIst = CFuWenSys.Instance.GetSameIDListFromBag(token.m_baseData.m_ID);
                int tmpNum = tmpSameIdLIst.Count;
                if (tmpNum >= 3)
                {
                    int tmpRem = (tmpNum / 3) * 3;
                    for (int i = 0; i < tmpRem; i++)
                    {
                        m_useList.Add(tmpSameIdLIst[i]);
                    }
                }
                int obtainNum = m_useList.Count/3;
                Compose composeitem = CombainWindow.GetComposeFuWenByDebrisID(token.m_itemInfo.ID);
                BtnGray(true);
                // obtainNum is captured before sending, so the reward count comes from the list
                // that was sent.
                CFuWenSys.Instance.SendUnequipFuWenComposeReq(composeitem.ID,CopyList_FuWen(m_useList), () => { OnUnEquipComposeReqCB(composeitem.ID, obtainNum); }, OnEquipComposeReqFailCB);
            }
            else
            {
                // Single mode. A leftover amount of experience first opens a confirmation window
                // whose OK callback sends the request. With no leftover, the request is sent at
                // once.
                if (m_useList.Count >= 3)
                {
                    if (m_remainExp > 0)
                    {
                        HandleErrorWindow.m_contentStr = TextData.GetText(185065, m_remainExp.ToString());
                        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                        {
                            SendFuWenComposeNetReq();
                        };
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                    }
                    else
                    {
                        SendFuWenComposeNetReq();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Grays the buttons before sending; the fail callback is what ungrays them. In HoleCompose the
    /// selected entry is left out of the sent list, and the hole is given by token.m_pos and
    /// m_attrType, together with a new entry for the result ID. In BagCompose the callback works
    /// out the obtained count from m_useList.Count / 3 when it runs; three inputs give 1.
    /// </summary>
    void SendFuWenComposeNetReq()
    {
        BtnGray(true);
        CFuWenSys.CFuWenData token = m_selectComposeObject as CFuWenSys.CFuWenData;

        if (token != null && token.m_baseData != null)
        {
            Compose composeitem = CombainWindow.GetComposeFuWenByDebrisID(token.m_itemInfo.ID);
            if (comType == ComposeType.HoleCompose)
            {
                List<CFuWenSys.CBagData> sendList = new List<CFuWenSys.CBagData>(CopyList_FuWen(m_useList));
                sendList.Remove(m_selectBagData as CFuWenSys.CBagData);
                CFuWenSys.Instance.SendEquipFuWenComposeReq(composeitem.ID, token.m_pos, token.m_baseData.m_attrType, new CFuWenSys.CBagData(new CFuWenSys.CFuWenData(m_compose.ID,0,0,0,EquipPos.None),1),sendList , OnEquipComposeReqCB, OnEquipComposeReqFailCB);
            }
            else if (comType == ComposeType.BagCompose)
            {
                CFuWenSys.Instance.SendUnequipFuWenComposeReq(composeitem.ID, CopyList_FuWen(m_useList), () => { OnUnEquipComposeReqCB(composeitem.ID,m_useList.Count/3); }, OnEquipComposeReqFailCB);
            }
        }
    }
    /// <summary>
    /// After a hole compose the selection is read again. If it can still be composed, the window
    /// refreshes after the delay; otherwise it closes after the delay.
    /// </summary>
    void OnEquipComposeReqCB_FuWen()
    {
        m_selectComposeObject = CFuWenSys.Instance.m_select_composeItem;
        CFuWenSys.CFuWenData data = m_selectComposeObject as CFuWenSys.CFuWenData;
        if (data != null && data.m_itemInfo != null && data.m_baseData != null && CFuWenSys.Instance.CheckFuWenCanCompose(data) == true)
        {
            StartCoroutine(DelayRefresh());
        }
        else
        {
            StartCoroutine(CloseWindow());
        }
    }
    /// <summary>
    /// The old selection may have been used up by the compose, so the first remaining same-ID bag
    /// entry becomes the new selection. When none remain, the selection is left unchanged.
    /// </summary>
    void OnUnEquipComposeReqCB_FuWen()
    {
        CFuWenSys.CFuWenData token = m_selectComposeObject as CFuWenSys.CFuWenData;
        List<CFuWenSys.CBagData> tmpSameIdLIst = CFuWenSys.Instance.GetSameIDListFromBag(token.m_baseData.m_ID);
        if (tmpSameIdLIst.Count > 0)
        {
            m_selectComposeObject = tmpSameIdLIst[0].m_data;
        }
    }

    /// <summary>
    /// Follows the FuWen click flow, without the leftover-experience confirmation. The first
    /// argument to SendSignComposeReq is 2 for the bag requests here and 1 for the hole request in
    /// SendWingSignComposeNetReq.
    /// </summary>
    void OnComposeClick_WingSign(bool isAll = false)
    {
        CWingSignSysData.CWingSignItem token = m_selectComposeObject as CWingSignSysData.CWingSignItem;
        if (token != null && token.m_signInfo != null && token.m_itemInfo != null)
        {
            if (CWingSignSys.Instance.m_dataManager.CheckSignCanCompose(token.m_wingAdv,token) == false)
            {
                if (CWingSignSys.Instance.m_dataManager.CheckComposeCostEnough(token.m_key.m_ID) == false)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000);
                }
                else
                {
                    ShowTips(TextData.GetText(191035));
                }
                return;
            }
            if (isAll)
            {
                m_useList.Clear();
                List<CWingSignSysData.CWingSignBagItem> tmpSameIdLIst = CWingSignSys.Instance.m_dataManager.GetSameIDListFromBag(token.m_key.m_ID);
                int tmpNum = tmpSameIdLIst.Count;
                if (tmpNum >= 3)
                {
                    int tmpRem = (tmpNum / 3) * 3;
                    for (int i = 0; i < tmpRem; i++)
                    {
                        m_useList.Add(tmpSameIdLIst[i]);
                    }
                }
                int obtainNum = m_useList.Count / 3;
                Compose composeitem = CombainWindow.GetComposeByDebrisID(token.m_itemInfo.ID);

                BtnGray(true);
                CWingSignSys.Instance.SendSignComposeReq(2, composeitem.ID, token.m_wingAdv, token.m_holeIndex, CopyList_WingSign(m_useList), () => { OnUnEquipComposeReqCB(composeitem.ID, obtainNum); }, OnEquipComposeReqFailCB);
            }
            else
            {
                if (m_useList.Count >= 3)
                {
                    SendWingSignComposeNetReq();
                }
            }
        }
    }
    /// <summary>
    /// Grays the buttons, then sends a hole request without the selected item, or a bag request
    /// with every input, as SendFuWenComposeNetReq does.
    /// </summary>
    void SendWingSignComposeNetReq()
    {
        BtnGray(true);
        CWingSignSysData.CWingSignItem token = m_selectComposeObject as CWingSignSysData.CWingSignItem;

        if (token != null && token.m_signInfo != null && token.m_itemInfo != null)
        {
            Compose composeitem = CombainWindow.GetComposeByDebrisID(token.m_itemInfo.ID);
            if (comType == ComposeType.HoleCompose)
            {
                List<CWingSignSysData.CWingSignBagItem> sendList = new List<CWingSignSysData.CWingSignBagItem>(CopyList_WingSign(m_useList));
                sendList.Remove(m_selectBagData as CWingSignSysData.CWingSignBagItem);
                CWingSignSys.Instance.SendSignComposeReq(1, composeitem.ID, token.m_wingAdv, token.m_holeIndex,sendList, OnEquipComposeReqCB, OnEquipComposeReqFailCB);
            }
            else if (comType == ComposeType.BagCompose)
            {
                CWingSignSys.Instance.SendSignComposeReq(2, composeitem.ID, token.m_wingAdv, token.m_holeIndex, CopyList_WingSign(m_useList),() => { OnUnEquipComposeReqCB(composeitem.ID, m_useList.Count / 3); } , OnEquipComposeReqFailCB);
            }
        }
    }
    /// <summary>
    /// After a WingSign hole compose the window always closes after the delay, unlike the FuWen
    /// path, which can stay open.
    /// </summary>
    void OnEquipComposeReqCB_WingSign()
    {
        m_selectComposeObject = CWingSignSys.Instance.m_dataManager.m_select_composeItem;
        StartCoroutine(CloseWindow());
    }
    /// <summary>
    /// Picks the first remaining same-ID bag item's sign as the new selection, so the delayed
    /// redraw has something to show.
    /// </summary>
    void OnUnEquipComposeReqCB_WingSign()
    {
        CWingSignSysData.CWingSignItem token = m_selectComposeObject as CWingSignSysData.CWingSignItem;
        List<CWingSignSysData.CWingSignBagItem> tmpSameIdLIst = CWingSignSys.Instance.m_dataManager.GetSameIDListFromBag(token.m_key.m_ID);
        if (tmpSameIdLIst.Count > 0)
        {
            m_selectComposeObject = tmpSameIdLIst[0].m_sign;
        }
    }

    /// <summary>
    /// Sorts in descending order: higher level first, then higher experience, then higher ID. A
    /// positive result puts x after y; for example, x at level 3 and y at level 5 returns 1, so y
    /// comes first. With level and experience tied, y.ID − x.ID returns 9 − 4 = 5 for IDs 4 and 9,
    /// so ID 9 comes first.
    /// </summary>
    int Sort_Func(CFuWenSys.CBagData x, CFuWenSys.CBagData y)
    {
        if (x.m_data.m_baseData.m_level < y.m_data.m_baseData.m_level)
        {
            return 1;
        }
        else if (x.m_data.m_baseData.m_level > y.m_data.m_baseData.m_level)
        {
            return -1;
        }
        else
        {
            if (x.m_data.m_baseData.m_exp < y.m_data.m_baseData.m_exp)
            {
                return 1;
            }
            else if (x.m_data.m_baseData.m_exp > y.m_data.m_baseData.m_exp)
            {
                return -1;
            }
            else
            {
                return -(int)(x.m_data.m_baseData.m_ID) + (int)(y.m_data.m_baseData.m_ID);
            }
        }
    }

    /// <summary>
    /// Returns a new list in the same order. Because of the as-cast, any entry of another type
    /// becomes null.
    /// </summary>
    List<CFuWenSys.CBagData> CopyList_FuWen(List<object> useList)
    {
        List<CFuWenSys.CBagData> tmpUseList = new List<CFuWenSys.CBagData>();
        for (int i = 0; i < useList.Count; i++)
        {
            tmpUseList.Add(useList[i] as CFuWenSys.CBagData);
        }
        return tmpUseList;
    }

    List<CWingSignSysData.CWingSignBagItem> CopyList_WingSign(List<object> useList)
    {
        List<CWingSignSysData.CWingSignBagItem> tmpUseList = new List<CWingSignSysData.CWingSignBagItem>();
        for (int i = 0; i < useList.Count; i++)
        {
            tmpUseList.Add(useList[i] as CWingSignSysData.CWingSignBagItem);
        }
        return tmpUseList;
    }

    /// <summary>
    /// The two overloads widen the typed bag lists to List&lt;object&gt;, so the same m_useList and
    /// its fill loops serve both window kinds.
    /// </summary>
    List<object> CopyObjectList(List<CFuWenSys.CBagData> useList)
    {
        List<object> tmpUseList = new List<object>();
        for (int i = 0; i < useList.Count; i++)
        {
            tmpUseList.Add(useList[i]);
        }
        return tmpUseList;
    }

    List<object> CopyObjectList(List<CWingSignSysData.CWingSignBagItem> useList)
    {
        List<object> tmpUseList = new List<object>();
        for (int i = 0; i < useList.Count; i++)
        {
            tmpUseList.Add(useList[i]);
        }
        return tmpUseList;
    }
}
