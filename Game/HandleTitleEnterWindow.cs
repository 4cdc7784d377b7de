/*
 * Shows the player's equipped title, the total score from all titles and a vertical list of the
 * player's rankings, and opens the title main window or an attribute tips window on clicks.
 * CreateWindow caches the prefab transforms, hides roots this window doesn't use, sets fixed
 * labels and registers handlers for the title set and title activate events. InitWindow refreshes
 * the content only when opening: the score, the title display, and the rank list. The rank list is
 * built right away when self-rank data is already cached, and again when RankSys.UpdateSelfRank
 * calls back. Because InitLabelScrollView returns when the window isn't open, a callback that
 * arrives after closing changes nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class HandleTitleEnterWindow : WindowRoot
{
    TortaDorScollView m_labelScrollView;
    Transform m_labelPrefabTrans;
    Transform m_showTitleRootTrans;
    Transform m_scoreTrans;
    Transform m_blankPrefabTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.CheckRoleBaseOpen(open, 5);
        InitCamera(open, true, false);
        base.InitWindow(open, state);

        // Only opening refreshes the content; closing goes through the base window alone.
        if (open == true)
        {
            InitWindowDetail();
        }
    }

    private void InitNoUseRoot()
    {
        SetActive(GetTrans("background_ui_root"), false);
        SetActive(GetTrans("playerroot"), false);
        SetActive(GetTrans("name_root"), false);
        SetActive(GetTrans("tab"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg1"), false);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The row templates live under item_root, so it is hidden to keep the templates themselves
        // off screen while the scroll view copies rank_item and blank_item.
        Transform itemPrefabTrans = GetTrans("item_root");
        SetActive(itemPrefabTrans, false);
        m_labelPrefabTrans = GetTrans(itemPrefabTrans, "rank_item");
        m_blankPrefabTrans = GetTrans(itemPrefabTrans, "blank_item");
        m_scoreTrans = GetTrans(GetTrans("zdl"), "value");

        m_showTitleRootTrans = GetTrans("title_root");

        SetLabel(GetTrans(GetTrans("step5"), "Label"), TextData.GetText(188001));
        SetLabel(GetTrans(GetTrans("btn_enter"), "label"), TextData.GetText(188002));

        // Refreshes the equipped title display and the enter button red point whenever a title is
        // set.
        EventSys.Instance.AddHander(EEventType.UI_Msg_TitleSet, (EEventType eventId, object p1, object p2) =>
        {
            InitRightWindow();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_TitleActive, (EEventType eventId, object p1, object p2) =>
        {
            // Activating a title changes the score and red point state, so the role red point
            // update is sent right away and the score and button red point are redrawn.
            EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
            ShowPower();
            InitBtnRedPoint();
        });

        InitNoUseRoot();

        SetLabelForce(GetTrans("right_root/title/title"), TextData.GetText(188010));
        SetLabelForce(GetTrans("right_root/title1/title"), TextData.GetText(500031));
    }

    private void InitWindowDetail()
    {
        // A level equal to the equip system's opening level already shows step4; only a lower
        // level hides it.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
        {
            SetActive(GetTrans("step4"), false);
        }
        else
        {
            SetActive(GetTrans("step4"), true);
        }

        InitLeftWindow();
        InitRightWindow();
        // The callback rebuilds the list once new rank data arrives, and the check below builds it
        // at once from any cached data, so with a non-empty cache the list is built twice.
        RankSys.Instance.UpdateSelfRank(()=>
        {
            InitLabelScrollView();
        });
        if (RankSys.Instance.m_selfRankDic.Count != 0)
        {
            InitLabelScrollView();
        }
    }

    private void InitLeftWindow()
    {
        ShowPower();
    }

    private void ShowPower()
    {
        // The score is the m_score of the attributes combined over all titles, not just the
        // equipped one.
        int power = GameRoot.GetGameSystem<CPlayerTitleSys>().GetAllTitleAttr().m_score;
        SetLabel(GetTrans(GetTrans("zdl"), "value"), power);
    }

    private void InitRightWindow()
    {
        // With no title equipped, SetTitle gets null and the m_isOutTime flag instead of a title's
        // resource data.
        CPlayerTitleSys.CTitleData titleData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (titleData != null)
        {
            CPlayerTitleSys.SetTitle(m_showTitleRootTrans, titleData.m_resData, 153, false);
        }
        else
        {
            CPlayerTitleSys.SetTitle(m_showTitleRootTrans, null, 153, CPlayerTitleSys.Instance.m_isOutTime);
        }
        InitBtnRedPoint();
    }

    private void InitLabelScrollView()
    {
        // Guards the late UpdateSelfRank callback from touching a closed window.
        if (!m_open)
        {
            return;
        }

        //scrollview布局信息
        List<CScrollConstruct> scrollViewLayout = new List<CScrollConstruct>();
        // Two layouts: a 358 by 119 rank row and a 358 by 15 spacer.
        CScrollConstruct nameLabelConst = new CScrollConstruct(m_labelPrefabTrans.gameObject, new Vector2(358, 119), 1);
        scrollViewLayout.Add(nameLabelConst);
        CScrollConstruct blankItemrConst = new CScrollConstruct(m_blankPrefabTrans.gameObject, new Vector2(358, 15), 1);
        scrollViewLayout.Add(blankItemrConst);

        //根据信息创建scrollview
        if (m_labelScrollView == null)
        {
            // The scroll view is made once and reused, so the layout list above only matters on
            // the first build.
            m_labelScrollView = new TortaDorScollView(GetTrans("label_scroll_view_root"), scrollViewLayout, ScrollViewDirection.SVD_Vertical);
            m_labelScrollView.m_hasShowd = false;
        }
        m_labelScrollView.m_noClickWhileDrag = false;
        //数据
        List<CScrollGet> dataList = new List<CScrollGet>();
        //往dataList里面装数据,给定len
        dataList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {
        }));
        // Three rank rows: transIndex 0 reads the battle rank, 1 the ladder rank, and 2 the ladder
        // stage; a missing key leaves both values at 0.
        dataList.Add(new CScrollGet(0, 3, (trans, transIndex) =>
        {
            int cur_value = 0; 
            int max_value = 0;
            if (transIndex == 0 && RankSys.Instance.m_selfRankDic.ContainsKey(RankEnum.TYPE_BATTLE))
            {
                cur_value = RankSys.Instance.m_selfRankDic[RankEnum.TYPE_BATTLE].r_cur;
                max_value = RankSys.Instance.m_selfRankDic[RankEnum.TYPE_BATTLE].r_max;
            }
            else if (transIndex == 1 && RankSys.Instance.m_selfRankDic.ContainsKey(RankEnum.TYPE_LADDER1))
            {
                cur_value = RankSys.Instance.m_selfRankDic[RankEnum.TYPE_LADDER1].r_cur;
                max_value = RankSys.Instance.m_selfRankDic[RankEnum.TYPE_LADDER1].r_max;
            }            
            string cur_max_string = "";
            Transform crown_cur_trans = GetTrans(trans, "rank1");
            Transform crown_max_trans = GetTrans(trans, "rank2");
            // The stage row hides both crowns, turns the current and best stage levels into text
            // through a Lua function of newPvp1v1Sys, and returns early to skip the rank
            // formatting below.
            if (transIndex ==2 && RankSys.Instance.m_selfRankDic.ContainsKey(RankEnum.TYPE_LADDER1_STAGE))
            {
                SetActive(crown_cur_trans, false);
                SetActive(crown_max_trans, false); 
                LuaSystemRoot lua = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
                string cur = lua.GetLuaStringData("GetStageStringByStageLevel", new object[] { RankSys.Instance.m_selfRankDic[RankEnum.TYPE_LADDER1_STAGE].r_cur });
                string max = lua.GetLuaStringData("GetStageStringByStageLevel", new object[] { RankSys.Instance.m_selfRankDic[RankEnum.TYPE_LADDER1_STAGE].r_max });
                cur_max_string = cur + "\n" + max;
                // Row titles use text id 189009 plus the row index, so row 2 uses 189011.
                AttributeItemShow(trans, TextData.GetText(189009 + transIndex), cur_max_string);
                return;
            }
            string cur_string = "";
            string max_string = "";
            // For example, 0 shows text 400255, 2 shows the ico_rank_crown2 sprite with an empty
            // string, and 57 hides the crown and shows "57".
            if (cur_value <= 0)
            {
                SetActive(crown_cur_trans, false);
                cur_string = TextData.GetText(400255);
            }
            else if (cur_value <= 3)//前3名显示王冠
            {
                SetActive(crown_cur_trans, true);
                SetSprite(crown_cur_trans, "ico_rank_crown" + cur_value);
            }
            else
            {
                SetActive(crown_cur_trans, false);
                cur_string = cur_value.ToString();
            }
            if (max_value <= 0)
            {
                SetActive(crown_max_trans, false);
                max_string = TextData.GetText(400255);
            }
            else if (max_value <= 3)//前3名显示王冠
            {
                SetActive(crown_max_trans, true);
                SetSprite(crown_max_trans, "ico_rank_crown" + max_value);
            }
            else
            {
                SetActive(crown_max_trans, false);
                max_string = max_value.ToString();
            }
            // A crowned rank leaves its line empty, so the crown sprite stands in for the number.
            cur_max_string = cur_string + "\n" + max_string;
            AttributeItemShow(trans, TextData.GetText(189009 + transIndex), cur_max_string);
        }));

        //创建scrollview的item
        m_labelScrollView.GetScrollView(dataList, false);
        m_labelScrollView.ResetScrollView(true);
    }

    private void AttributeItemShow(Transform trans, string str, string rank_str)
    {
        SetLabel(GetTrans(trans, "label"), str);
        SetLabel(GetTrans(trans, "label_num"), rank_str);
    }

    private void InitBtnRedPoint()
    {
        // The red point's visibility follows CheckAllTitleRedPoint.
        SetActive(GetTrans(GetTrans("btn_enter"), "redPoint"), CPlayerTitleSys.Instance.CheckAllTitleRedPoint());
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string widgetName = gb.name; 
        switch (widgetName)
        {
            case "btn_attr":
                OnDetailClicked();
                break;
            // Clicking the displayed title does the same as the enter button.
            case "title_root":
            case "btn_enter":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.title_main_ui_window, true);
                break;
        }
    }

    private void OnDetailClicked()
    {
        List<int> curTitleBufList = CPlayerTitleSys.Instance.GetCurEquipTitleBufList();
        // The table starts from the equipped titles' buffs; the seven fields below are then
        // overwritten with the player's title add values, cast to int except max HP, while any
        // other fields keep the buff values.
        CBuffAttrCalculate.CBuffAttrTable attrTable = CBuffAttrCalculate.GetBuffAttrTable(curTitleBufList);
        CAttributeDataMgr.AddSelfAttribute();
        attrTable.m_maxHP = CPlayer.GetSelf().m_maxHP.m_titleAddValue;
        attrTable.m_attack = (int)CPlayer.GetSelf().m_physicalAttack.m_titleAddValue;
        attrTable.m_defense = (int)CPlayer.GetSelf().m_physicalDefense.m_titleAddValue;
        attrTable.m_magicDefense = (int)CPlayer.GetSelf().m_magicDefense.m_titleAddValue;
        attrTable.m_dodge = (int)CPlayer.GetSelf().m_dodge.m_titleAddValue;
        attrTable.m_crit = (int)CPlayer.GetSelf().m_crit.m_titleAddValue;
        attrTable.m_hit = (int)CPlayer.GetSelf().m_hit.m_titleAddValue;
        // The attributes and caption go to HandleAttributeWindow through static fields, so they
        // are set before the tips window is opened.
        HandleAttributeWindow.m_attr = attrTable;
        HandleAttributeWindow.m_title = TextData.GetText(188049);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true);
    }
}
