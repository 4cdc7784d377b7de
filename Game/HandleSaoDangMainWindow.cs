/*
 * Lists every activity of the current one-tap activity type that the player's level has unlocked,
 * shows the selected one with its cost, and sends the CS_LOGIC_CMD_ACTIVITY_SWEEP request on OK.
 * The cost is one ticket when the type's ticket item is held, otherwise the fight count times the
 * per-fight diamond need. A click on mapList toggles a lazily built scroll list. Each list row is
 * named with a fixed prefix plus its activity key, and the click handler parses that key back into
 * m_selectKey. On a valid reply the window stores the result, opens the victory window, raises
 * refresh events and closes.
 */
using UnityEngine;
using tortador;
using System.Collections.Generic;

public class HandleSaoDangMainWindow : WindowRoot
{
    /// <summary>
    /// Rebuilt on every open. m_selectKey must be one of its keys, because every label and the
    /// request index it directly.
    /// </summary>
    private Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_saoDangActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();

    private ActivityType m_saoDangActivityType = ActivityType.Activity_Gold;

    private TortaDorScollView m_mapScorll;

    private string m_scrItemName = "saoLabelItem";

    private Vector2 m_itemGap = new Vector2(0f, 10f);

    private int m_selectKey;

    /// <summary>
    /// True while the map list is showing; it decides whether a click on mapList hides or shows the
    /// list.
    /// </summary>
    private bool m_bListSwitch;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "close_btn":
            case "bg_blk":
                InitWindow(false, 0);
                break;
            case "ok_btn":
                sendSaoDangReq();
                break;
            case "mapList":
                if (m_bListSwitch)
                {
                    SelectMapInScr();
                }
                else
                {
                    ShowMapScroll();
                }
                break;
        }
        // This runs for any clicked name containing the row prefix. The remainder after the prefix
        // length is parsed as the activity key, so a row named saoLabelItem12 selects key 12.
        if (name.Contains(m_scrItemName))
        {
            string s = name.Substring(m_scrItemName.Length, name.Length - m_scrItemName.Length);
            m_selectKey = int.Parse(s);
            this.SelectMapInScr();
        }
    }

    private void InitWindowDetail()
    {
        m_saoDangActivityList.Clear();
        Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> activityList = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList();
        m_saoDangActivityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangActivityType();
        // An activity is kept only if its m_type equals the current type and its m_levelLimit is
        // at or below the account level.
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> dir in activityList)
        {
            if (dir.Value.m_type == (int)m_saoDangActivityType)
            {
                if (dir.Value.m_levelLimit <= CAccMgr.Instance.Level)
                {
                    m_saoDangActivityList.Add(dir.Key, dir.Value);
                }
            }
        }

        this.m_selectKey = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangSelectKey(m_saoDangActivityType, m_saoDangActivityList);
        int activityFightTimeByType = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(m_saoDangActivityType);
        base.SetLabel(GetTrans("txt_saodang_type"), TortaDorTools.AssembleStr(new object[]
        {
            m_saoDangActivityList[m_selectKey].m_name,
            " ",
            "LV." + m_saoDangActivityList[m_selectKey].m_levelLimit
        }));
        base.SetLabel(GetTrans("txt_saodang_times"), activityFightTimeByType.ToString() + TextData.GetText(400097));
        Item item = null;
        // The ticket is 40063 for gold, exp and equip and 40064 for the three ProectGirl types.
        // Any other type has no ticket and always takes the diamond branch.
        if (m_saoDangActivityType == ActivityType.Activity_Gold || m_saoDangActivityType == ActivityType.Activity_Exp || m_saoDangActivityType == ActivityType.Activity_Equip)
        {
            item = PackSys.CreateInstance().GetItem(40063);
        }
        else if (m_saoDangActivityType == ActivityType.Activity_ProectGirlOne || m_saoDangActivityType == ActivityType.Activity_ProectGirlTwo || m_saoDangActivityType == ActivityType.Activity_ProectGirlThree)
        {
            item = PackSys.CreateInstance().GetItem(40064);
        }
        if (item != null && item.m_own > 0)
        {
            base.SetSprite(GetTrans("icon_saodang_cost"), item.m_resItem.icon1);
            base.SetLabel(GetTrans("txt_saodang_cost"), "X1");
        }
        else
        {
            int saoDangDiamondNeed = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDiamondNeed(m_saoDangActivityType);
            // For example, 3 fights at a diamond need of 10 show X30.
            int diamondCost = activityFightTimeByType * saoDangDiamondNeed;
            base.SetSprite(GetTrans("icon_saodang_cost"), PackSys.CreateInstance().GetItem(100030).m_resItem.icon1);
            base.SetLabel(GetTrans("txt_saodang_cost"), TortaDorTools.AssembleStr(new object[]
            {
                "X",
                diamondCost.ToString()
            }));
        }
        // Also hides the map list and clears m_bListSwitch, so each open starts with the list
        // closed.
        SelectMapInScr();
    }

    private void SelectMapInScr()
    {
        base.SetLabel(GetTrans("txt_saodang_type"), TortaDorTools.AssembleStr(new object[]
        {
            m_saoDangActivityList[m_selectKey].m_name,
            " ",
            "LV." + m_saoDangActivityList[m_selectKey].m_levelLimit
        }));
        base.SetActive(GetTrans("mapScrollRoot"), false);
        base.SetActive(GetTrans("mapListBg"), false);
        m_bListSwitch = false;
    }

    private void ShowMapScroll()
    {
        base.SetActive(GetTrans("mapScrollRoot"), true);
        base.SetActive(GetTrans("mapListBg"), true);
        m_bListSwitch = true;
        // The scroll view and its row prefab are created once per window. Later opens only
        // repopulate it with the current list count.
        if (this.m_mapScorll == null)
        {
            GameObject itemPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrItemName, RessStorgeType.RST_Never);
            this.m_mapScorll = new TortaDorScollView(GetTrans("mapScrollRoot"), itemPrefab, m_itemGap, ScrollViewDirection.SVD_Vertical, 1, new ItemShowCallBack(this.ItemShowFunc), null, true, 0);
            this.m_mapScorll.m_hasShowd = false;
        }
        this.m_mapScorll.GetScrollView(m_saoDangActivityList.Count, true, 0);
    }

    private void ItemShowFunc(Transform trans, int keyIndex, int index)
    {
        int activityKey = 0;
        int keyPos = 0;
        // Maps a display position to a key by walking the dictionary's enumeration order. This
        // relies on index being below the count passed to GetScrollView, otherwise activityKey
        // stays 0.
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> dir in m_saoDangActivityList)
        {
            if (keyPos == index)
            {
                activityKey = dir.Key;
                break;
            }
            keyPos++;
        }
        trans.name = m_scrItemName + activityKey;
        // For the TR language each row label gets font size 20 and spacing -1; other languages
        // keep the prefab's settings.
        if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
        {
            UILabel itemLabel = trans.GetComponent<UILabel>();
            itemLabel.fontSize = 20;
            itemLabel.spacingX = -1;
        }
        base.SetLabel(trans, TortaDorTools.AssembleStr(new object[]
            {
                m_saoDangActivityList[activityKey].m_name,
                " ",
                "LV." + m_saoDangActivityList[activityKey].m_levelLimit
            }));
    }

    private void SetDataEye()
    {
        // Keyed on the system's selected activity type rather than m_saoDangActivityType. Types
        // outside the six listed send no event.
        ActivityType selectActivityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
        if (selectActivityType == ActivityType.Activity_ProectGirlOne)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectDaQiao);
            return;
        }
        else if (selectActivityType == ActivityType.Activity_ProectGirlTwo)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectDiaoChan);
            return;
        }
        else if (selectActivityType == ActivityType.Activity_ProectGirlThree)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ProtectZhenJi);
            return;
        }
        else if (selectActivityType == ActivityType.Activity_Equip)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityEquip);
            return;
        }
        else if (selectActivityType == ActivityType.Activity_Exp)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityExp);
            return;
        }
        else if (selectActivityType == ActivityType.Activity_Gold)
        {
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_ActivityMoney);
            return;
        }
    }

    private void sendSaoDangReq()
    {
        // Runs before any cost check, so it happens even when the request is then abandoned for
        // lack of diamonds.
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
        int type = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangActivityType();
        int activityFightTimeByType = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(m_saoDangActivityType);
        int saoDangDiamondNeed = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDiamondNeed(m_saoDangActivityType);
        // The diamond check looks at the sweep ticket of the shown type: 40063 for gold, exp and
        // equip, 40064 otherwise.
        int ticketID = (m_saoDangActivityType == ActivityType.Activity_Gold || m_saoDangActivityType == ActivityType.Activity_Exp || m_saoDangActivityType == ActivityType.Activity_Equip) ? 40063 : 40064;
        if (PackSys.CreateInstance().GetItemByID(ticketID).num <= 0)
        {
            int diamondCost = activityFightTimeByType * saoDangDiamondNeed;
            // Running short of diamonds shows the shortage prompt and closes this window without
            // sending anything.
            if (diamondCost > PackSys.CreateInstance().GetDiamond())
            {
                WindowRoot.HandleDiamondNotEngough();
                InitWindow(false, 0);
                return;
            }
        }
        CSPackageBody packageBody = new CSPackageBody();
        CSActivitySweepReq sweepReq = new CSActivitySweepReq();
        sweepReq.type = type;
        sweepReq.mapID = m_saoDangActivityList[m_selectKey].m_ID;
        packageBody.activitySweepReq = sweepReq;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_SWEEP, packageBody,
            new NetMsgCallBack(delegate (SCPackage msg)
            {
                // A null reply, body or activitySweepRsp leaves everything untouched, including
                // leaving this window open.
                if (msg != null && msg.body != null && msg.body.activitySweepRsp != null)
                {
                    GameRoot.GetGameSystem<CMoneyActivitySys>().saveSangDangData(msg.body.activitySweepRsp);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.saodang_victory_ui_window, true, 0, "");
                    // The fight count for this type is set to 0 after the results are saved and
                    // the victory window is opened.
                    GameRoot.GetGameSystem<CMoneyActivitySys>().setActivityFightTime(m_saoDangActivityType, 0);
                    // Types 1, 2 and 7 refresh the money activity window and the NorthStation red
                    // point. Every other type refreshes the JiuMei window and the Rescue red
                    // point.
                    if (type == 1 || type == 2 || type == 7)
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh, null);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfSouthNorth());
                    }
                    else
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshJiuMeiWindow, null);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfJiuMei());
                    }
                    InitWindow(false, 0);
                    this.SetDataEye();
                }
            }), null, true, false, null, true, false, null);
    }
}
