/*
 * Runs a window that combines three runes of the same ID into the next-tier rune, taken either
 * from an equipment hole or from the bag, as chosen by the static comType before the window opens.
 * Opening reads the selected rune from CFuWenSys, fills up to three low-tier slots in m_useList
 * (the selected rune first, then other bag copies in Sort_Func order) and shows the target rune
 * with the level the consumed exp would give it. Clicking compose checks the count and whether the
 * rune can be composed, may ask for confirmation when exp would be left over, then sends a hole or
 * bag request. Success callbacks play an effect, then refresh or close two seconds later, with
 * m_isPlayAnimal blocking bag-refresh events in the meantime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class HandleFuWenComposeWindow : WindowRoot
{
    public enum ComposeType
    {
        None,        //无
        HoleCompose, //装备孔位中的合成
        BagCompose,  //背包中的合成
    }
    /// <summary>
    /// Set from outside the window; picks the request sent in SendComposeNetReq and whether the
    /// all-compose button shows, and None sends nothing.
    /// </summary>
    public static ComposeType comType = ComposeType.None;

    /// <summary>
    /// Runes to be consumed, with m_selectBagData first; normally at most three, but all-compose
    /// replaces it with a multiple of three bag entries.
    /// </summary>
    private List<CFuWenSys.CBagData> m_useList = new List<CFuWenSys.CBagData>();

    private Transform m_highItemRootTrans; //高级品
    private Transform m_lowItemRootTrans; //下级品
    private Transform m_costLabelTrans; //消耗
    private Transform m_composeBtnTrans; //合成
    private Transform m_allComposeBtnTrans; //全部合成

    private CFuWenSys.CFuWenData m_selectFuWen; //源符文信息
    private Compose m_compose; //合成目标物品
    private bool m_open;   //窗口是否开启
    /// <summary>
    /// Filled through ref by GetFuWenLevelByAddExp in InitNextLevelFuWen; a value above zero makes
    /// OnComposeClick ask for confirmation first.
    /// </summary>
    private int m_remainExp;
    private Transform m_fxTrans; //背景特效
    /// <summary>
    /// For a rune sitting in a hole this is a wrapper built from m_selectFuWen with count 1, which
    /// SendComposeNetReq takes out of the material list.
    /// </summary>
    private CFuWenSys.CBagData m_selectBagData; //从背包选择的物品的 背包信息
    /// <summary>
    /// True from a success callback until DelayRefresh or CloseWindow runs; while set, bag refresh
    /// events are ignored so the slots are not redrawn during the effect.
    /// </summary>
    private bool m_isPlayAnimal = false; //是否正在播放动画

    public override void InitWindow(bool open = true,int state = 0)
    {
        this.InitCamera(open);
        
        base.InitWindow(open,state);

        this.m_open = open;
        if (open)
        {
            // Drops a DelayRefresh or CloseWindow still pending from an earlier session, so a
            // reopened window is not refreshed or closed by an old timer.
            this.CancelInvoke();
            this.InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    //创建窗口
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_highItemRootTrans = GetTrans(GetTrans("content"), "item2");
        m_lowItemRootTrans = GetTrans(GetTrans("content"), "item1");
        m_costLabelTrans = GetTrans("txt_cost");
        m_composeBtnTrans = GetTrans("btn_compose");
        m_allComposeBtnTrans = GetTrans("btn_all_select");

        // Registered once at creation; it redraws the slots only while the window is open and no
        // effect is running.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, delegate (EEventType eventId, object p1, object p2) 
        {
            if (m_open && !m_isPlayAnimal)
            {
                InitLeftWindow();
            }
        });

        SetLabel(GetTrans("note"), TextData.GetText(185056));
        SetLabel(GetTrans(GetTrans("btn_compose"), "label"), TextData.GetText(185057));
        SetLabel(GetTrans(GetTrans("btn_all_select"), "label"), TextData.GetText(185058));

        m_fxTrans = GetTrans("fx_fuwen_hecheng");
    }

    private void InitWindowDetail()
    {
        // When this selection or its item info or base data is null, InitLeftWindow is skipped and
        // the slots keep their earlier contents.
        m_selectFuWen = CFuWenSys.Instance.m_select_composeItem;

        SetActive(m_fxTrans, false);

        BtnGray(false);
        m_isPlayAnimal = false;
        if (m_selectFuWen != null && m_selectFuWen.m_itemInfo != null && m_selectFuWen.m_baseData != null)
        {
            InitLeftWindow();
        }
    }

    private void InitLeftWindow()
    {
        InitCurLevelFuWens();
        InitNextLevelFuWen();

        SetActive(m_allComposeBtnTrans, comType == ComposeType.BagCompose);
    }

    //初始化当前等级符文 下方的小图标
    private void InitCurLevelFuWens()
    {
        m_useList.Clear();

        List<CFuWenSys.CBagData> templist = CFuWenSys.Instance.GetSameIDListFromBag(m_selectFuWen.m_baseData.m_ID);
        // Resets all three frames to locked and empty before refilling only the ones that get a
        // rune.
        for (int i = 1; i <= 3; i++)
        {
            Transform frameTrans = GetTrans(m_lowItemRootTrans, "frame" + i);
            SetActive(GetTrans(frameTrans, "ico"), false);
            SetActive(GetTrans(frameTrans, "lock"), true);
            SetLabel(GetTrans(frameTrans, "lock"), TextData.GetText(185055));
            SetLabel(GetTrans(frameTrans, "label"), "");
        }

        // A null result means the rune is not in the bag and should be in a hole.
        m_selectBagData = CFuWenSys.Instance.GetBagDataByID(new CFuWenSys.CFuWenBagID(m_selectFuWen.m_baseData.m_ID, m_selectFuWen.m_baseData.m_caseID));
        if (m_selectBagData == null) //孔位中
        {
            CFuWenSys.CFuWenData holeData = CFuWenSys.Instance.GetHoleDataByPosAndIndex(m_selectFuWen.m_pos, m_selectFuWen.m_baseData.m_attrType);
            // Proceeds only if that hole at this position and attribute type still holds the same
            // ID; otherwise returns with m_useList empty, so every frame stays locked and compose
            // is refused for having fewer than three.
            if (holeData != null && holeData.m_baseData.m_ID == m_selectFuWen.m_baseData.m_ID)
                m_selectBagData = new CFuWenSys.CBagData(m_selectFuWen, 1);
            else
                return;
        }
        else
        {
            // Removed so the selected entry is not added a second time by the fill loop below.
            templist.Remove(m_selectBagData);
        }
        m_useList.Add(m_selectBagData);

        templist.Sort(delegate (CFuWenSys.CBagData x, CFuWenSys.CBagData y)
        {
            return Sort_Func(x, y);
        });

        // Tops the list up to three, e.g. the selected rune plus five sorted copies takes only the
        // first two copies.
        for (int i = 0; i < templist.Count; i++)
        {
            if (m_useList.Count >= 3)
                break;

            m_useList.Add(templist[i]);
        }

        for (int i = 0; i < m_useList.Count; i++)
        {
            Transform frameTrans = GetTrans(m_lowItemRootTrans, "frame" + (i + 1));
            SetActive(GetTrans(frameTrans, "ico"), true);
            SetActive(GetTrans(frameTrans, "lock"), false);

            Transform fuWenTrans = GetTrans(frameTrans, "ico");
            CheckGemIsCanShow(fuWenTrans, m_useList[i].m_item);
            // The tooltip is built from a fresh CFuWenData of the item ID, not from this entry's
            // own data.
            InitToolTipsFuWen(frameTrans, new CFuWenSys.CFuWenData(m_useList[i].m_item.ID), null, false);

            SetSprite(fuWenTrans, m_useList[i].m_data.m_itemInfo.icon);
            if (m_useList[i].m_data.m_baseData.m_level > 0)
                SetLabel(GetTrans(frameTrans, "label"), "+" + m_useList[i].m_data.m_baseData.m_level);
            else
                SetLabel(GetTrans(frameTrans, "label"), "");
        }
    }

    //初始化高级别符文
    private void InitNextLevelFuWen()
    {
        // When no compose entry exists for this item ID, the title, target and cost keep what they
        // showed before.
        m_compose = CombainWindow.GetComposeFuWenByDebrisID((int)m_selectFuWen.m_itemInfo.ID);
        if (m_compose != null)
        {
            // Looked up with case ID 0 only to show how many are owned; a placeholder with zero
            // values is used when there are none.
            CFuWenSys.CBagData bagData = CFuWenSys.Instance.GetBagDataByID(new CFuWenSys.CFuWenBagID(m_compose.ID, 0));
            if (bagData == null)
                bagData = new CFuWenSys.CBagData(m_compose.ID, 0, 0, 0, 0);

            SetLabel(GetTrans("txt_title"), TextData.GetText(3001) + bagData.m_data.m_itemInfo.name);

            Transform fuWenTrans = GetTrans(m_highItemRootTrans, "ico");
            SetSprite(fuWenTrans, bagData.m_data.m_itemInfo.icon);
            CheckGemIsCanShow(fuWenTrans, bagData.m_item);
            InitToolTipsFuWen(GetTrans(m_highItemRootTrans, "frame"), bagData.m_data, null, false);

            // If the consumed runes give enough exp for two levels, the label shows "+2"; with no
            // level gained it shows the owned count instead.
            int upLevelAfterCompose = CFuWenSys.GetFuWenLevelByAddExp(bagData.m_data, CFuWenSys.CalExpProvide(m_useList), ref m_remainExp);
            if (upLevelAfterCompose > 0)
            {
                SetLabel(GetTrans(m_highItemRootTrans, "txt_level"), "+" + upLevelAfterCompose);
                SetLabel(GetTrans(m_highItemRootTrans, "txt_num"), "");
            }
            else
            {
                SetLabel(GetTrans(m_highItemRootTrans, "txt_level"), "");
                SetLabel(GetTrans(m_highItemRootTrans, "txt_num"), bagData.m_num);
            }

            
            // Cost icon and amount come from the last cost entry, and only when there is more than
            // one entry; otherwise the money label is left unchanged.
            int count = m_compose.cost.Count;
            if (count > 1)
            {
                ResItem resItemInfo = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(m_compose.cost[count - 1].id);
                if (resItemInfo != null)
                    SetSprite(GetTrans("money"), resItemInfo.icon1);
                SetLabel(m_costLabelTrans, m_compose.cost[count - 1].num);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_compose":     //合成
                OnComposeClick();
                break;

            case "btn_close":      //关闭
            case "bg_blk":
                this.InitWindow(false);
                break;

            case "btn_all_select":
                OnComposeClick(true);
                break;
        }
    }

    //合成 isAll 是否全部消耗合成
    private void OnComposeClick(bool isAll = false)
    {
        // Also applies to all-compose, so that path needs a full group of three shown first.
        if (m_useList.Count < 3)
        {
            WindowRoot.ShowTips(TextData.GetText(185063));
            return;
        }
        
        if (m_selectFuWen != null && m_selectFuWen.m_baseData != null)
        {
            if (!CFuWenSys.Instance.CheckFuWenCanCompose(m_selectFuWen))
            {
                WindowRoot.ShowTips(TextData.GetText(185064));
                return;
            }

            if (isAll)
            {
                // All-compose rebuilds the list from the whole bag in the order returned, taking
                // the largest multiple of three, e.g. 7 copies use 6 and leave 1; it always sends
                // a bag request and skips the leftover-exp prompt.
                m_useList.Clear();
                List<CFuWenSys.CBagData> templist = CFuWenSys.Instance.GetSameIDListFromBag(m_selectFuWen.m_baseData.m_ID);
                
                int count = templist.Count;
                if (count >= 3)
                {
                    int number = (count / 3) * 3;
                    for (int i = 0; i < number; i++)
                    {
                        m_useList.Add(templist[i]);
                    }
                }
                
                Compose composeFuWenGroup = CombainWindow.GetComposeFuWenByDebrisID((int)m_selectFuWen.m_itemInfo.ID);
                BtnGray(true);
                CFuWenSys.Instance.SendUnequipFuWenComposeReq(composeFuWenGroup.ID, m_useList, OnUnEquipFuWenComposeReqCB, OnEquipFuWenComposeReqFailCB);
                return;
            }
            
            if (m_useList.Count >= 3)
            {
                if (m_remainExp > 0)
                {
                    // The dialog shows the leftover exp, and the request is sent only from its OK
                    // callback.
                    HandleErrorWindow.m_contentStr = TextData.GetText(185065, new string[1] { m_remainExp.ToString() });

                    HandleErrorWindow.CallBack callBackTemp = delegate(object p1, object p2)
                    {
                        SendComposeNetReq();
                    };
                    HandleErrorWindow.m_okCallBack = callBackTemp;

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
                }
                else
                {
                    SendComposeNetReq();
                }
            }
        }
    }

    private void SendComposeNetReq()
    {
        // Buttons stay gray until the fail callback or DelayRefresh clears them; CloseWindow does
        // not, but reopening does through InitWindowDetail.
        BtnGray(true);
        if (m_selectFuWen != null && m_selectFuWen.m_baseData != null)
        {
            Compose composeFuWenGroup = CombainWindow.GetComposeFuWenByDebrisID((int)m_selectFuWen.m_itemInfo.ID);
            if (comType == ComposeType.HoleCompose)
            {
                // A copy is used so m_useList stays intact; the hole rune is sent by position and
                // attribute type, so only the other runes go as materials, alongside a count-1
                // entry for the target ID.
                List<CFuWenSys.CBagData> templist = new List<CFuWenSys.CBagData>(m_useList);
                templist.Remove(m_selectBagData);

                CFuWenSys.Instance.SendEquipFuWenComposeReq(composeFuWenGroup.ID, m_selectFuWen.m_pos, m_selectFuWen.m_baseData.m_attrType,
                                                            new CFuWenSys.CBagData(new CFuWenSys.CFuWenData(m_compose.ID), 1), templist,
                                                            OnEquipFuWenComposeReqCB, OnEquipFuWenComposeReqFailCB);
            }
            else if (comType == ComposeType.BagCompose)
            {
                // Bag compose sends the whole list, selected rune included.
                CFuWenSys.Instance.SendUnequipFuWenComposeReq(composeFuWenGroup.ID, m_useList, OnUnEquipFuWenComposeReqCB, OnEquipFuWenComposeReqFailCB);
            }
        }
    }

    /// <summary>
    /// Success for a hole compose: the selection is read again and, if it can still be composed,
    /// the window refreshes after two seconds, otherwise it closes. Invoke looks methods up by
    /// name, so renaming DelayRefresh or CloseWindow breaks these calls.
    /// </summary>
    private void OnEquipFuWenComposeReqCB()
    {
        m_isPlayAnimal = true;

        // Turning the effect off and then on restarts it even if it is still active.
        SetActive(m_fxTrans, false);
        SetActive(m_fxTrans, true);

        m_selectFuWen = CFuWenSys.Instance.m_select_composeItem;
        if (m_selectFuWen != null && m_selectFuWen.m_itemInfo != null && m_selectFuWen.m_baseData != null && CFuWenSys.Instance.CheckFuWenCanCompose(m_selectFuWen))
        {
            Invoke("DelayRefresh", 2.0f);
        }
        else
        {
            Invoke("CloseWindow", 2.0f);
        }
    }

    /// <summary>
    /// Success for a bag compose: the first remaining copy with the same ID becomes the new
    /// selection; if none are left the old selection stays and the refresh shows locked slots.
    /// </summary>
    private void OnUnEquipFuWenComposeReqCB()
    {
        m_isPlayAnimal = true;

        SetActive(m_fxTrans, false);
        SetActive(m_fxTrans, true);

        List<CFuWenSys.CBagData> templist = CFuWenSys.Instance.GetSameIDListFromBag(m_selectFuWen.m_baseData.m_ID);
        if (templist.Count > 0)
        {
            m_selectFuWen = templist[0].m_data;
        }
       
        Invoke("DelayRefresh", 2.0f);
    }

    private void CloseWindow()
    {
        m_isPlayAnimal = false;
        InitWindow(false);
    }

    private void DelayRefresh()
    {
        m_isPlayAnimal = false;
        BtnGray(false);
        InitLeftWindow();
    }

    /// <summary>
    /// Used for both request types; it only ungrays the buttons and leaves the list and selection
    /// unchanged.
    /// </summary>
    private void OnEquipFuWenComposeReqFailCB()
    {
        BtnGray(false);
    }

    //灰化按钮
    private void BtnGray(bool enabe)
    {
        SetGray(m_composeBtnTrans, enabe);
        SetGray(m_allComposeBtnTrans, enabe);
    }

    /// <summary>
    /// Orders higher level first, then higher exp, then higher ID. For example, x at level 2 and y
    /// at level 3 gives 1, so x sorts after y; on full ties the result is y's ID minus x's.
    /// </summary>
    private int Sort_Func(CFuWenSys.CBagData x, CFuWenSys.CBagData y)
    {
        if (x.m_data.m_baseData.m_level < y.m_data.m_baseData.m_level)
        {
            return 1;
        }
        else if (x.m_data.m_baseData.m_level > y.m_data.m_baseData.m_level)
        {
            return -1;
        }
        else if (x.m_data.m_baseData.m_exp < y.m_data.m_baseData.m_exp)
        {
            return 1;
        }
        else if (x.m_data.m_baseData.m_exp > y.m_data.m_baseData.m_exp)
        {
            return -1;
        }
        else
        {
            return -x.m_data.m_baseData.m_ID + y.m_data.m_baseData.m_ID;
        }
    }
}
