/*
 * Runs the waiting room during a guild-war city attack: participant count, inspire ratio, wait and
 * revive countdowns, and the inspire, revive and leave buttons. CreateWindow caches the child
 * transforms and builds a self-rank item under "mine". AddEventHandlers then registers listeners
 * that refresh these labels from event data, but only while m_open is true. Opening runs
 * InitWindowDetail, which fills the labels in order and then starts a repeating UpdateServeTime
 * call every 0.5 seconds. Closing cleans the details and cancels that repeat. While the player
 * state is ES_Dead, clicks are limited to revive, back and "fujiang" widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ProtoBuf;
using zenrelin;

public class HandleGuildWarAttackCityWaitWindow : GuildWarWaitRoot
{
    /// <summary>
    /// The prefab name is used both to load the rank template and to instantiate the self-rank
    /// item. It also prefixes the names given to rank rows.
    /// </summary>
    private const string m_rankItemName = "worldBossDamgeRankItem";

    private Transform m_roomPeopleNumTrans;
    private Transform m_inspireLabelTrans;
    private Transform m_btnReviveTrans;
    private Transform m_btnInspireTrans;
    private Transform m_reviveWaitTimeTrans;

    private TortaDorScollView m_rankScrollView;

    private GameObject m_rankItemGb;

    private bool m_open = false;

    /// <summary>
    /// Width and height of one rank row, passed to the scroll view when it is created.
    /// </summary>
    private Vector2 m_rankItemScale = new Vector2(280f, 30f);
    public override void InitWindow(bool open = true, int state = 0)
    {

        // The window is placed on top layer level 2 before base initialization.
        this.InitCamera(open, topLayerLevelValue: 2);

        base.InitWindow(open, state);

        m_open = open;

        if (open == true)
        {
            this.InitWindowDetail();
        }
        else
        {
            // Closing clears the window details and cancels all Invoke calls on this component,
            // which stops the repeating UpdateServeTime timer started on open.
            CleanWindowDetial();

            this.CancelInvoke();
        }

    }


    protected override void CreateWindow()
    {
        base.CreateWindow();
        //设置自己的位置
        float height = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        // anchor_right keeps its y and z, and its x becomes half of the value returned by
        // GetScreenUIMaxScreenWidth. For example, a value of 1334 places it at x = 667.
        GetTrans("anchor_right").localPosition = new Vector3(height / 2, GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);



        m_inspireLabelTrans = GetTrans(GetTrans("txt_insprite_title"), "txt_num");
        m_roomPeopleNumTrans = GetTrans(GetTrans("txt_join_title"), "txt_num");
        m_nameRoot = GetTrans("nameroot");
        m_waitTimeTrans = GetTrans(GetTrans("title_root"), "txt_time");
        m_btnReviveTrans = GetTrans("btn_revive");
        m_btnInspireTrans = GetTrans("btn_inspire");
        m_reviveWaitTimeTrans = GetTrans(m_btnReviveTrans, "txt_time");
        // The rank row template is loaded and kept. A separate instance is created below for the
        // player's own row.
        m_rankItemGb = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankItemName, RessStorgeType.RST_Never);

        // The instance is renamed "selfRankItem" and parented under "mine", with position and
        // scale reset so it sits at the parent's origin.
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_rankItemName, RessStorgeType.RST_Never, false);
        Transform item = gb.transform;
        item.name = "selfRankItem";
        item.parent = GetTrans("mine");
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
    }

    #region  事件监听
    /// <summary>
    /// Each listener checks m_open, so events that arrive while the window is closed change
    /// nothing.
    /// </summary>
    public override void AddEventHandlers()
    {
        base.AddEventHandlers();
        //更新协会战参战人数
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityPeopleNum, (id, data, data2) =>
            {
                if (m_open == true)
                {
                    ShowPeopleNumTips();
                }
            });
        //更新鼓舞次数
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, (id, data, data2) =>
            {
                if (m_open == true)
                {
                    ShowInspriteTips();
                }
            });
        //更新等待时间
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, (id, data, data2) =>
            {
                if (m_open == true)
                {
                    // For this event, data is the wait type and data2 is the remaining seconds;
                    // both are cast straight to int.
                    InitWaitTimeLabel((int)data, (int)data2);
                }
            });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, (id, data, data2) =>
        {
            if (m_open == true)
            {
                InitReviveTimeLabel((int)data);
            }
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Inspire_Success, OnBuffRefresh);
    } 
    #endregion

    public override void InitState()
    {
        // The revive button is visible only in the ES_Dead state.
        if (CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Dead)
        {
            SetActive(m_btnReviveTrans, true);
        }
        else
        {
            SetActive(m_btnReviveTrans, false);
        }
    }

    #region 初始化窗口
    private void InitWindowDetail()
    {
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            this.m_guildName = "";
        }
        else
        {
            this.m_guildName = GuildSys.Instance.getGuildInfo().name;
        }

        this.InitChatBubble();
        this.InitGuildInfo();
        // InitState must run after InitGuildInfo, because ResetWindowStatus hides the revive
        // button and InitState shows it again for a dead player.
        this.InitState();
        this.InitRankRoot();

        // UpdateServeTime is called by its string name, so renaming that method silently stops the
        // timer.
        this.InvokeRepeating("UpdateServeTime", 0, 0.5f);
    }


    /// <summary>
    /// 协会信息  怪物设置
    /// </summary>
    public void InitGuildInfo()
    {
        this.InitGuildTeamInfo();
        this.InitCardRoot();
    }

    /// <summary>
    /// 用来更新双方队伍的名字和等级,鼓舞比率
    /// </summary>
    public void InitGuildTeamInfo()
    {
        //参战人数
        this.ShowPeopleNumTips();

        //鼓舞提示信息
        this.ShowInspriteTips();

        //刷新窗体信息
        this.ResetWindowStatus();
    }


    /// <summary>
    /// Hides revive, the wait-time label and inspire. The countdown events show them again as times
    /// arrive.
    /// </summary>
    public void ResetWindowStatus()
    {
        //复活按钮置灰
        SetActive(m_btnReviveTrans, false);
        //等待按钮灰
        SetActive(m_waitTimeTrans, false);
        //复活按钮置灰
        SetActive(m_btnReviveTrans, false);
        //鼓舞按钮置灰
        SetActive(m_btnInspireTrans, false);
    }

    /// <summary>
    /// The wait label is shown again here because ResetWindowStatus hid it.
    /// </summary>
    public void InitWaitTimeLabel(int type, int remainTime)
    {
        if (!m_waitTimeTrans.gameObject.activeSelf)
        {
            SetActive(m_waitTimeTrans, true);
        }
        // Type 0 shows the text plus the formatted time and hides inspire. Type 1 behaves as
        // below. Any other type only makes the label visible.
        if (type == 0)
        {
            SetLabel(m_waitTimeTrans, TextData.GetText(400168) + TortaDorTools.GetSecToStr(remainTime));

            SetActive(this.m_btnInspireTrans, false);

        } else if (type == 1)
        {
            // 1440 * 60 is 86400 seconds, one day. Up to that, the countdown text is shown and
            // inspire is enabled; above it, the label is blanked and inspire is hidden.
            if (remainTime <= 1440 * 60)
            {
                SetLabel(m_waitTimeTrans, TextData.GetText(160004, TortaDorTools.GetSecToStr(remainTime)));

                this.ShowBtnInspireStatus();
            }
            else
            {

                SetLabel(m_waitTimeTrans, "");

                SetActive(this.m_btnInspireTrans, false);
            }
               
        }
    }

    public void InitReviveTimeLabel(int remainTime)
    {
        // Zero or a negative value hides the revive button. A positive value shows it with its
        // diamond cost and the formatted countdown.
        if (remainTime <= 0)
        {
            SetActive(m_btnReviveTrans, false);

        }
        else
        {
            ShowBtnReviveTips();
            SetLabel(m_reviveWaitTimeTrans, TextData.GetText(160005, TortaDorTools.GetSecToStr(remainTime)));
        }

    }

    /// <summary>
    /// 显示人数提示
    /// </summary>
    public void ShowPeopleNumTips()
    {
        // Shows the room's participant count over the guild member count. Without guild data it
        // shows 0/0 and logs an error.
        if (GuildSys.Instance.m_data != null)
        {
            SetLabel(m_roomPeopleNumTrans, "[05d300]" + CGuildWarSys.Instance.GetRoomPeopleNum() + "/[ffe1ad]" + GuildSys.Instance.m_data.m_guildMembers.Count);
        }
        else
        {
            SetLabel(m_roomPeopleNumTrans, "[ffe1ad]0/0");
            CDebug.LogError("guild data is null");
        }
    }

    /// <summary>
    /// 显示鼓舞提示
    /// </summary>
    public void ShowInspriteTips()
    {
        SetLabel(m_inspireLabelTrans, "[05d300]" + CGuildWarSys.Instance.GetInspireAddRatio() + "%");
    }


    /// <summary>
    /// 显示复活的时间和消耗的钻石
    /// </summary>
    public void ShowBtnReviveTips()
    {
        // Shows the button if needed, then writes the revive diamond cost followed by a localized
        // suffix.
        if (!m_btnReviveTrans.gameObject.activeSelf)
        {
            SetActive(m_btnReviveTrans, true);
        }

        SetLabel(GetTrans(m_btnReviveTrans, "txt_num"), CGuildWarSys.Instance.GetReviveDiamondCost() + TextData.GetText(400169));

    }

    public void ShowBtnInspireStatus()
    {
        if (!m_btnInspireTrans.gameObject.activeSelf)
        {
            SetActive(m_btnInspireTrans, true);
        }
       
    }
    #endregion

    protected override void HandleWidgetClick(GameObject gb)
    {
        // While dead, every widget except btn_revive, back_btn and names containing "fujiang" is
        // ignored, even before the base click check.
        if (CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Dead && gb.name != "btn_revive" && !gb.name.Contains("fujiang") && gb.name != "back_btn")
        {
            return;
        }

        if (!base.CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        string name = gb.name;


        switch (name)
        {
            case "btn_inspire":
                // Players whose VIP level meets the configured constant get the diamond purchase
                // window in inspire-buy mode. Everyone else gets an error tip.
                if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(800766))
                {
                    //不够钻石界面弹出充值提示
                    BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_GuildWarInspireBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0, "");
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(92110);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                break;
            case "back_btn":
                // The leave request is sent first, then the guild-war UI data is requested again
                // with status GuildWar_None.
                CGuildWarSys.Instance.SendAttackCityLeaveReq();
                CGuildWarSys.Instance.ReUINetDataReq(null, CGuildWarSys.GuildWarStatus.GuildWar_None);
                break;
            case "btn_revive":
                //这个界面也会弹复活确认窗体,用来做区分
                HandleErrorWindow.m_contentStr = TextData.GetText(400170) + CGuildWarSys.Instance.GetReviveDiamondCost() + TextData.GetText(400171);
                // The callback runs only when the confirm window's OK is pressed. It checks the
                // stock again at that moment, so the revive request is sent only if the item count
                // is at least the current revive cost; otherwise a tip is shown.
                HandleErrorWindow.m_okCallBack = (pa1, pa2) =>
                {
                    if (PackSys.CreateInstance().GetItemByID(100030).num >= CGuildWarSys.Instance.GetReviveDiamondCost())
                    {
                        CGuildWarSys.Instance.SendAttackCityRevive();
                    }
                    else
                    {
                        ShowTips(TextData.GetText(400110));
                    }
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");

                break;
        }
    }


    #region 以下是排行榜的代码


    private void InitRankRoot()
    {
        // The right-hand rank panel is kept hidden each time the window opens.
        SetActive(GetTrans("rightRankRoot"), false);
    }


    private void InitSelfRank()
    {
        if (CGuildWarSys.Instance.GetSelfRank() <= 0)
        {
            SetActive(GetTrans("selfNoRankDesc"), true);
            SetActive(GetTrans("selfRankItem"), false);
            SetLabel(GetTrans("selfNoRankDesc"), TextData.GetText(400172));
        }
        else
        {
            WorldBossSys.CWbRank item = new WorldBossSys.CWbRank
             {
                 m_name = GuildSys.Instance.GetGuildName(),
                 m_rank = CGuildWarSys.Instance.GetSelfRank(),
                 m_damage = CGuildWarSys.Instance.GetOwnDamageRatio(),
                 m_damageStr = CGuildWarSys.Instance.GetOwnGuildDamage()  /*为了立刻刷新*/
             };

            SetActive(GetTrans("selfNoRankDesc"), false);
            SetActive(GetTrans("selfRankItem"), true);
            InitRank(GetTrans("selfRankItem"), item, "selfRankItem");
        }
    }


    // 初始化前十的排行榜 
    private void InitTopTenRank(bool repostion = true)
    {
        if (m_rankScrollView == null)
        {
            m_rankScrollView = new TortaDorScollView(GetTrans("other"), m_rankItemGb, m_rankItemScale, ScrollViewDirection.SVD_Vertical);
        }

        List<WorldBossSys.CWbRank> dataLs = CGuildWarSys.Instance.GetAttackCityRankList();

        List<Transform> itemLs = m_rankScrollView.GetScrollView(dataLs.Count, repostion);
        for (int i = 0; i < itemLs.Count; i++)
        {
            InitRank(itemLs[i], dataLs[i], m_rankItemName + "_" + i);
        }
    }

    /// <param name="transName">名字必须一样，否则等级颜色的让人刷不出来</param>
    private void InitRank(Transform trans, WorldBossSys.CWbRank rank, string transName)
    {
        trans.name = transName;

        SetLabel(GetTrans(trans, "rank"), GetStrColor(rank.m_rank) + rank.m_rank);
        SetLabel(GetTrans(trans, "name"), GetStrColor(rank.m_rank) + rank.m_name);

        // 造成伤害
        SetLabel(GetTrans(trans, "value"), GetStrColor(rank.m_rank) +  rank.m_damageStr);
    }

    #endregion

    /// <summary>
    /// Target of the 0.5-second InvokeRepeating started on open. It forwards to the base
    /// server-time display.
    /// </summary>
    private void UpdateServeTime()
    {
        this.UpdateServeTimeShow();
    }

    void OnBuffRefresh(EEventType eventId, object p1, object p2)
    { 

    }

}
