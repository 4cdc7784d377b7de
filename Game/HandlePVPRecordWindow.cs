/*
 * Shows a window listing a player's past PVP records in one of two scroll lists: arena records
 * read from PVPSys when opened with state 0, and 1v1 records read as a table from the
 * "newPvp1v1Sys" Lua system when opened with state 1. InitWindow passes through InitWindowDetail
 * to InitWindowScrollView, which makes the matching scroll root visible and fills its pooled
 * items. The item prefabs for both lists are loaded in CreateWindow, and each scroll view is built
 * on its first fill and reused after that. The 1v1 table is kept in a field so that a later click
 * on an item can look up the opponent and open the watch-people window for them.
 */
using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandlePVPRecordWindow : WindowRoot
{
    /// <summary>
    /// Name of the arena item prefab that CreateWindow loads and m_scrollView uses as its item
    /// template.
    /// </summary>
    private string m_recordName = "pvp_record_card";

    /// <summary>
    /// Arena records for the current fill. Entries go into scroll items in reverse order.
    /// </summary>
    private List<Record> m_data;

    /// <summary>
    /// Passed unchanged to both scroll views when they are built.
    /// </summary>
    private Vector2 m_scale = new Vector2(0f, 106f);

    private TortaDorScollView m_scrollView;

    private GameObject m_recordGB;

    /// <summary>
    /// Item transforms returned by whichever scroll view was filled last. Both modes overwrite it.
    /// </summary>
    private List<Transform> m_transList;

    //1v1查看信息
    private const string itemName = "PVP1V1Item_";

    /// <summary>
    /// 1v1 item prefab, the template for m_scrollView1v1. Each 1v1 item is renamed to itemName plus
    /// its table key, so a click can recover the record it belongs to.
    /// </summary>
    private string m_recordGB1v1Name = "pvp_1v1_record_item";
    private TortaDorScollView m_scrollView1v1;

    private GameObject m_recordGB1v1;

    /// <summary>
    /// 1v1 records from Lua, keyed by the strings "1" to Count. Numeric fields arrive as doubles
    /// and are cast to int wherever they are read. The table stays after filling because
    /// ClickPVP1V1Item reads the clicked entry from it.
    /// </summary>
    private Hashtable tableInfo;
    /// <summary>
    /// The camera is set up before the base class opens or closes the window. Details are filled
    /// only on open, and state picks the list: 0 for arena, 1 for 1v1.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1, false); ;
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Both item prefabs are loaded here before any scroll view exists, because the scroll
        // views take them as templates.
        this.m_recordGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_recordName, RessStorgeType.RST_Never);
        m_recordGB1v1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_recordGB1v1Name, RessStorgeType.RST_Never);

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        // Only "btn_close" (close) and "frameD" (inspect a 1v1 opponent) lead anywhere. A name
        // containing the item prefix is reduced to the prefix, which matches neither, so it
        // returns like every other name.
        string widgetName = gb.name;
        if (widgetName.Contains(itemName))
        {
            widgetName = itemName;
        }
        if (widgetName != null)
        {
            if (!(widgetName == "btn_close"))
            {
                if (!(widgetName == "frameD"))
                {
                    return;
                }
            }
            else
            {
                this.InitWindow(false, 0);
                return;
            }
            ClickPVP1V1Item(gb);
        }
    }

    /// <summary>
    /// Runs for a "frameD" widget two levels below a renamed 1v1 item. The grandparent's name, for
    /// example "PVP1V1Item_3", splits on '_' into "3", the key into tableInfo. An entry missing
    /// opp_vip or opp_zid stops with tip 187094 before any cast is made.
    /// </summary>
    private void ClickPVP1V1Item(GameObject gb)
    {
        var tempName = gb.transform.parent.parent.name;
        var index = tempName.Split('_')[1];
        var tempData = (Hashtable)this.tableInfo[index];
        if (tempData["opp_vip"] == null || tempData["opp_zid"] == null)
        {
            ShowTips(187094);
            return;
        }

        var tempOppRid = (double)tempData["opp_rid"];
        var oppRid = (int)tempOppRid;
        var oppName = (string)tempData["opp_name"];

        var tempOppLevel = (double)tempData["opp_level"];
        var oppLevel = (int)tempOppLevel;

        var tempOppAvatar = (double)tempData["opp_avatar"];
        var oppAvatar = (int)tempOppAvatar;

        var tempOppVip = (double)tempData["opp_vip"];
        var oppVip = (int)tempOppVip;

        var tempOppZID = (double)tempData["opp_zid"];
        var oppZID = (int)tempOppZID;

        // Outside the Arab locale, a record whose pvp_zid is nonzero and differs from the player's
        // own nonzero PvpId is refused with tip 187098. A zero on either side skips this check.
        if (!LocalSys.Instance.IsArab)
        {
            //根据zid跨服判断
            var tempPvpZid = (double)tempData["pvp_zid"];
            var pvpZid = (int)tempPvpZid;
            if (pvpZid != 0 && CAccMgr.Instance.PvpId != 0 && pvpZid != CAccMgr.Instance.PvpId)
            {
                ShowTips(187098);
                return;
            }
        }

        // The role info goes to the chat system as the current selection. Then the watch data (the
        // clicked transform, the role, and the transform of the 1v1 list's draggable camera) is
        // placed in the temp pool, and only after that is the watch-people window opened with
        // state 1.
        var oppInfo = new CRoleInfo(oppRid, oppName, oppLevel, oppAvatar, 6, oppVip, oppZID);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(oppInfo);

        var oneWatchPeopleData = new CWatchPeopleData(gb.transform, oppInfo, this.m_scrollView1v1.getDraggableCamera().transform);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, oneWatchPeopleData);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 1);
    }

    /// <summary>
    /// Treats both seconds and the timer's current value as seconds since 1 Jan 1970 and formats
    /// their difference by its largest nonzero unit. Example: now 100000 and seconds 10000 give
    /// 90000 s, which is 1 day 1 hour, so only the days text with "1" is returned. A record that is
    /// not older than now has no positive component and returns an empty string.
    /// </summary>
    private string GetTimeStr(int seconds)
    {
        var current = TimerSys.Instance.GetCurrentDateTime();
        var startTime = new DateTime(1970, 01, 01);
        var serverStartTime = startTime.AddSeconds(seconds);

        var currentTime = startTime.AddSeconds(TimerSys.Instance.GetCurrentDateTime());
        var time = currentTime - serverStartTime;
        if (time.Days > 0)
        {
            return TextData.GetText(EnumText.LAB_DAYS_AGO, new string[] { time.Days.ToString() });
        }
        else if (time.Hours > 0)
        {
            return TextData.GetText(EnumText.LAB_HOURS_AGO, new string[] { time.Hours.ToString() });
        }
        else if (time.Minutes > 0)
        {
            return TextData.GetText(EnumText.LAB_MINUTES_AGO, new string[] { time.Minutes.ToString() });
        }
        else if (time.Seconds > 0)
        {
            return TextData.GetText(EnumText.LAB_SECONDS_AGO, new string[] { time.Seconds.ToString() });
        }
        return "";
    }

    private void InitWindowDetail(int state)
    {
        this.InitWindowScrollView(state);
    }

    /// <summary>
    /// A state other than 0 or 1 hides both scroll roots and fills nothing.
    /// </summary>
    private void InitWindowScrollView(int state)
    {
        SelectScrollView(state);
        switch (state)
        {
            case 0:
                this.InitArenaScrollData();
                break;
            case 1:
                this.InitPvp1v1ScrollData();
                break;
        }
    }

    private void SelectScrollView(int state)
    {
        SetActive(this.GetTrans("scroll_view_root"), state == 0);
        SetActive(this.GetTrans("scroll_view_root_new1v1"), state == 1);
    }
    private void InitArenaScrollData()
    {
        // Built on the first arena fill only. Later opens reuse it.
        if (this.m_scrollView == null)
        {
            this.m_scrollView = new TortaDorScollView(this.GetTrans("scroll_view_root"), this.m_recordGB, this.m_scale, ScrollViewDirection.SVD_Vertical, 1, 0);
            this.m_scrollView.m_hasShowd = false;
        }
        this.m_data = GameRoot.GetGameSystem<PVPSys>().m_data[0].records;
        // With no records, the "no record" label is shown and the method returns before any items
        // are requested from the scroll view.
        if (this.m_data == null || this.m_data.Count <= 0)
        {
            SetActive(this.GetTrans("txt_no_record"), true);
            SetLabel(this.GetTrans("txt_no_record"), TextData.GetText(EnumText.ET_PVPNoRecord));
            CDebug.LogError("[PVP][Record Window] get null data!!!");
            return;
        }
        SetActive(this.GetTrans("txt_no_record"), false);
        this.m_transList = this.m_scrollView.GetScrollView(this.m_data.Count, true, 0);
        Transform boxTrans = null;
        int beBoxState = 0;
        // Record i fills item Count-1-i, so the last record lands in the first item. With 3
        // records, record 0 fills item 2.
        for (int i = 0; i < this.m_data.Count; i++)
        {
            // Picks one of four box layouts. Type 1 gives layout 1 when status is 1, otherwise 2.
            // Any other type gives 3 when status is 1, otherwise 4. All other boxes in the item
            // are hidden.
            if (this.m_data[i].type == 1)
            {
                if (this.m_data[i].status == 1)
                {
                    beBoxState = 1;
                }
                else
                {
                    beBoxState = 2;
                }
            }
            else
            {
                if (this.m_data[i].status == 1)
                {
                    beBoxState = 3;
                }
                else
                {
                    beBoxState = 4;
                }
            }
            for (int j = 1; j < 5; j++)
            {
                SetActive(GetTrans(this.m_transList[this.m_data.Count - 1 - i], "box_" + j), j == beBoxState);
            }
            boxTrans = GetTrans(this.m_transList[this.m_data.Count - 1 - i], "box_" + beBoxState);
            // Only layouts 1 and 4 show a rank change, as the absolute difference between old and
            // new rank plus the new rank. Old 50 and new 42 show 8.
            if (beBoxState == 1)
            {
                Transform rankTrans = this.GetTrans(boxTrans, "ranking_value");
                SetLabel(rankTrans, TextData.GetText(1525, new string[] { Math.Abs(m_data[i].oldrank - m_data[i].newrank).ToString() }));
                this.SetLabel(this.GetTrans(boxTrans, "value"), this.m_data[i].newrank);
            }
            else if (beBoxState == 4)
            {
                Transform rankTrans = this.GetTrans(boxTrans, "ranking_value");
                SetLabel(rankTrans, TextData.GetText(1526, new string[] { Math.Abs(m_data[i].oldrank - m_data[i].newrank).ToString() }));
                this.SetLabel(this.GetTrans(boxTrans, "value"), this.m_data[i].newrank);
            }
            // The opponent icon is grayed whenever status is 1, which means layouts 1 and 3.
            SetGray(this.GetTrans(boxTrans, "player_icon"), beBoxState == 1 || beBoxState == 3, false);
            this.SetLabel(this.GetTrans(boxTrans, "label_time"), "(" + this.GetTimeStr(this.m_data[i].time) + ")");
            this.SetSprite(this.GetTrans(boxTrans, "player_icon"), GetHeadByAvatar(this.m_data[i].avtar));
            this.SetLabel(this.GetTrans(boxTrans, "player_level"), this.m_data[i].opponentLevel);
            this.SetLabel(this.GetTrans(boxTrans, "player_name"), this.m_data[i].opponentName);
        }
    }

    private void InitPvp1v1ScrollData()
    {
        if (this.m_scrollView1v1 == null)
        {
            // Created lazily like the arena view, but under the 1v1 root with the 1v1 prefab.
            this.m_scrollView1v1 = new TortaDorScollView(this.GetTrans("scroll_view_root_new1v1"), this.m_recordGB1v1, this.m_scale,
 ScrollViewDirection.SVD_Vertical, 1, 0);
            this.m_scrollView1v1.m_hasShowd = false;
        }
        var luaSys = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
        this.tableInfo = luaSys.GetLuaTableData("GetPvp1v1RecordInfo");
        if (this.tableInfo == null || this.tableInfo.Count <= 0)
        {
            SetActive(this.GetTrans("txt_no_record"), true);
            SetLabel(this.GetTrans("txt_no_record"), TextData.GetText(EnumText.ET_PVPNoRecord));
            CDebug.LogError("[PVP][Record Window] get null data!!!");
            return;
        }
        SetActive(this.GetTrans("txt_no_record"), false);
        this.m_transList = this.m_scrollView1v1.GetScrollView(this.tableInfo.Count, true, 0);
        Transform tempItem;
        Transform transState = null, transPvp = null; ;
        Hashtable tempData;
        int index = 0;
        // Walks keys from Count down to 1 while index climbs from 0, so the highest key fills the
        // first item. With 3 entries, key "3" goes to item 0 and key "1" to item 2.
        for (int i = tableInfo.Count; i >= 1; i--)
        {
            tempData = (Hashtable)tableInfo[i.ToString()];
            tempItem = m_transList[index];
            tempItem.name = itemName + i;

            //判断胜平负
            var tempFlag = (double)tempData["flag"];
            var flag = (int)tempFlag;
            // flag 2 shows the "win" subtree, 1 shows "lose", and any other value shows "ping".
            // transState is the visible subtree, and the icon, level, result text and time below
            // are written only into it.
            if (flag == 2)
            {
                SetActive(GetTrans(tempItem, "win"), true);
                SetActive(GetTrans(tempItem, "lose"), false);
                SetActive(GetTrans(tempItem, "ping"), false);
                transState = GetTrans(tempItem, "win");
            }
            else if (flag == 1)
            {
                SetActive(GetTrans(tempItem, "win"), false);
                SetActive(GetTrans(tempItem, "lose"), true);
                SetActive(GetTrans(tempItem, "ping"), false);
                transState = GetTrans(tempItem, "lose");
            }
            else
            {
                SetActive(GetTrans(tempItem, "win"), false);
                SetActive(GetTrans(tempItem, "lose"), false);
                SetActive(GetTrans(tempItem, "ping"), true);
                transState = GetTrans(tempItem, "ping");
            }

            transPvp = GetTrans(tempItem, "1v1_pvp");
            var oppAvatar = (double)tempData["opp_avatar"];
            var setAvatar = (int)oppAvatar;
            SetSprite(GetTrans(transState, "player_icon"), GetHeadByAvatar(setAvatar));

            var oppLevel = (double)tempData["opp_level"];
            var level = (int)oppLevel;
            SetLabel(GetTrans(transState, "player_level"), level);

            if (flag == 2)
            {
                SetLabel(GetTrans(transState, "fight_result"), TextData.GetText(187056, new string[] { (string)tempData["opp_name"] }));
            }
            else if (flag == 1)
            {
                SetLabel(GetTrans(transState, "fight_result"), TextData.GetText(187055, new string[] { (string)tempData["opp_name"] }));
            }
            else
            {
                SetLabel(GetTrans(transState, "fight_result"), TextData.GetText(187088, new string[] { (string)tempData["opp_name"] }));
            }

            var tempTime = (double)tempData["time"];
            var time = (int)tempTime;
            SetLabel(GetTrans(transState, "label_time"), "(" + GetTimeStr(time) + ")");

            // Stage data comes from the Lua system, looked up by before_elo. If a loss has
            // _1v1_level 21, or the stage level is 21, text 187025 and the full before_elo are
            // shown. Otherwise the stage string and before_elo % 100 are shown, so 1234 shows 34.
            var tempStageLevel = luaSys.GetLuaDoubleData("GetStageLevelByELO", tempData["before_elo"]);
            var stageLevel = tempStageLevel;
            var stageString = luaSys.GetLuaStringData("GetStageStringByELO", tempData["before_elo"]);
            var tempBeforeElo = (double)tempData["before_elo"];
            var beforeElo = (int)tempBeforeElo;
            var tempLevel = (double)tempData["_1v1_level"];
            if ((flag == 1 && (int)tempLevel == 21) || stageLevel == 21)
            {
                SetLabel(GetTrans(transPvp, "name"), TextData.GetText(187025));
                SetLabel(GetTrans(transPvp, "result"), beforeElo);
            }
            else
            {
                SetLabel(GetTrans(transPvp, "name"), stageString);
                SetLabel(GetTrans(transPvp, "result"), beforeElo % 100);
            }

            // The rise or decline arrow and the change amount appear only for a win or a loss. Any
            // other flag hides all three.
            if (flag == 2)
            {
                SetActive(GetTrans(transPvp, "Rise"), true);
                SetActive(GetTrans(transPvp, "decline"), false);
                SetActive(GetTrans(transPvp, "result1"), true);
            }
            else if (flag == 1)
            {
                SetActive(GetTrans(transPvp, "Rise"), false);
                SetActive(GetTrans(transPvp, "decline"), true);
                SetActive(GetTrans(transPvp, "result1"), true);
            }
            else
            {
                SetActive(GetTrans(transPvp, "Rise"), false);
                SetActive(GetTrans(transPvp, "decline"), false);
                SetActive(GetTrans(transPvp, "result1"), false);
            }
            var tempAfterElo = (double)tempData["elo"];
            var afterElo = (int)tempAfterElo;
            // The change amount is the absolute ELO difference. 1234 before and 1250 after show
            // 16.
            SetLabel(GetTrans(transPvp, "result1"), Math.Abs(beforeElo - afterElo));
            index++;
        }
    }
}
