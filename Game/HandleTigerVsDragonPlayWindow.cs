/*
 * Drives the tiger-vs-dragon battle HUD: teammate health cards, live member counts for both sides,
 * and the clock before and during the fight. Each second, HandleWarTime reads the begin and end
 * times from CTigerVsDragonSys. Before the fight it shows the countdown and calls StartWar when
 * time runs out; after the war has begun it asks for a reconnect when the end is overdue or one
 * side has no live members. Until m_warBegin is set, LateUpdate keeps requesting that joystick
 * input be off on every frame. Teammate cards are redrawn from m_friendPlayerDataLs whenever an
 * enemy becomes ready, a player leaves or a creature's HP changes.
 */
using System.Collections.Generic;
using System.Linq;
using tortador;
using UnityEngine;

/// <summary>
/// 挑战虎龙战斗界面
/// </summary>
public class HandleTigerVsDragonPlayWindow : WindowRoot
{
	/// <summary>
	/// 处理初始化
	/// </summary>
	/// <param name="open"></param>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, 4);
		base.InitWindow(open, state);

	    if (open)
	    {
	        if (state == 0)
	        {
	            InitWindowDetail();
	        }
	        else if (state == 1)
	        {
	            // State 1 only refreshes the two member counts and leaves the cards and cover as
	            // they are.
	            InitMemberNum();
	        }
            m_cameraStruct.m_uicamera.allowMultiTouch = true;
	    }
	}
	
	/// <summary>
	/// 创建窗口
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
	    m_tweenScale = GetTrans("countTime").GetComponent<TweenScale>();
        m_fightChatItem = new CFightChatItem(GetTrans(GetTrans("chat_root"), "chat_item"));

	    // If one of these events arrives before InitWindowDetail has loaded the teammate list, the
	    // list is still empty and both cards are hidden.
	    EventSys.Instance.AddHander(EEventType.RTPVP_EnemyReadyDone, (e, o1, o2) =>
	    {
			InitFriendInfo();
	    });

        EventSys.Instance.AddHander(EEventType.RTPVP_PlayerLeave, (e, o1, o2) =>
	    {
			InitFriendInfo();
	    });

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateCreatureHP, (e, o1, o2) =>
        {
            InitFriendInfo();
		});
	}

	/// <summary>
	/// 处理按钮点击
	/// </summary>    
	protected override void HandleWidgetClick(GameObject gb)
	{
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
		base.HandleWidgetClick(gb);
		string widgetName = gb.name;
		switch (widgetName)
		{
            case "btn_open_chat":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window);
                break;
		}
	}

	/// <summary>
	/// 处理窗口详细初始化
	/// </summary>
	private void InitWindowDetail()
	{
        m_cameraStruct.m_uicamera.allowMultiTouch = true;
		// Loaded on each state-0 open; the handlers registered in CreateWindow redraw from this
		// list without reloading it.
		m_friendPlayerDataLs = RealTimePVPSys.Instance.m_data.GetFriendPlayerDataLs(true);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, false, true);
		InitFriendInfo();
		InitMemberNum();
		SetActive(GetTrans("cover"), true);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, false, true);
	}

	/// <summary>
	/// 如果战斗没有开始  那么战斗中的一切操作都是无效的
	/// </summary>
	protected override void LateUpdate()
	{
		base.LateUpdate();
		if (!CTigerVsDragonSys.Instance.m_warBegin)
		{
			// Sent again every frame while m_warBegin is false, so the disable request stays
			// current until the war starts.
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_HandeJoyStickStat, false, true);
		}
	}

	protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        HandleWarTime();
    }

    /// <summary>
    /// 处理队友信息
    /// </summary>
	private void InitFriendInfo()
    {
        int i = 0;
         
        for (i = 0; i < m_friendPlayerDataLs.Count; i++)
        {
            SetActive(GetTrans("teamItem" + i), true);
            InitFriendInfoItem(GetTrans("teamItem" + i), m_friendPlayerDataLs[i]);
        }
		// Hides the remaining slots up to teamItem1; for example, one teammate shows teamItem0 and
		// hides teamItem1.
		for (; i <=1; i++)
		{
			SetActive(GetTrans("teamItem" + i), false);
		}
    }
    /// <summary>
    /// 初始化队友栏
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="rtData"></param>
    private void InitFriendInfoItem(Transform trans, CRTPVPPlayerData rtData)
    {
	    // The checks run in priority order: not ready, then dead, then alive with a real-time
	    // player. A ready, living entry with no m_rtPlayer matches none of them, so its gray
	    // state, status text and HP bar keep whatever they last showed.
	    if (!rtData.m_isReady)
	    {
		    SetGray(GetTrans(trans, "grayRoot"), true, false);
		    SetActive(GetTrans(trans, "stat"), true);
		    SetLabel(GetTrans(trans, "stat"), TextData.GetText(4011));
		    SetFillSprite(GetTrans(trans, "HPValue"), 1);
	    }
		else if ((rtData.m_isSelf && rtData.m_player != null && rtData.m_player.CreatureState == Creature.CreatureGameState.CGS_Death) ||
				 (rtData.m_rtPlayer != null && rtData.m_rtPlayer.CreatureState == Creature.CreatureGameState.CGS_Death))
		{
			SetGray(GetTrans(trans, "grayRoot"), true, false);
			SetActive(GetTrans(trans, "stat"), true);
			SetLabel(GetTrans(trans, "stat"), TextData.GetText(182034));
			SetFillSprite(GetTrans(trans, "HPValue"), 1);
		}
		else if (rtData.m_rtPlayer != null)
	    {
            SetGray(GetTrans(trans, "grayRoot"), false, false);
            SetActive(GetTrans(trans, "stat"), false);
            SetFillSprite(GetTrans(trans, "HPValue"), (float)(rtData.m_rtPlayer.m_creatureData.m_currentHP / rtData.m_rtPlayer.m_creatureData.m_maxHP.m_totalValue));
        }
        SetLabel(GetTrans(trans, "level"), rtData.m_basicInfo.level);
        SetLabel(GetTrans(trans, "name"), rtData.m_basicInfo.name);
        LoadIcon(GetTrans(trans, "heroIco"), GetHeadByAvatar(rtData.m_basicInfo.avtar));
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    private void StartWar()
    {
        
        SetActive(GetTrans("countDown"), false);
        // Announces the battle start, then removes the cover and re-enables the joystick input
        // that LateUpdate has been disabling.
        EventSys.Instance.AddEventNow(EEventType.RTPVP_BattleBegin);
        SetActive(GetTrans("cover"), false);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, true, true);
    }

    /// <summary>
    /// 处理战斗时间
    /// </summary>
    private void HandleWarTime()
    {
        if (CTigerVsDragonSys.Instance.m_warBegin)
        {
            SetActive(GetTrans("countDown"), false);
            //剩余时间
            long endTime = -TortaDorTools.GetTimeInterval(CTigerVsDragonSys.Instance.m_warEndTime);
            if (endTime <= -5)//时间到了5秒之后,自己客户端还没进入结算界面
            {
                CTigerVsDragonSys.Instance.HandleNetReconnect();
            }
				//一方全死查看是否有结算
            else if (CTigerVsDragonSys.Instance.m_leftLiveIDLs.Count <= 0 || CTigerVsDragonSys.Instance.m_rightLiveIDLs.Count <= 0)
			{
				TimerSys.Instance.AddUniqueTimerEventByLeftTime(() =>
				{
					if (m_open)
					{
						CTigerVsDragonSys.Instance.HandleNetReconnect();
					}
				}, 5);
			}
			
            // Clamped at 0 so the clock never shows a negative time; for example, an endTime of -3
            // displays as 0 while the reconnect waits for -5.
            SetLabel(GetTrans("leftTime"), TortaDorTools.GetTimeStrMinSec((long)Mathf.Max(0f, endTime)));
        }
        else
        {
            long startTime = -TortaDorTools.GetTimeInterval(CTigerVsDragonSys.Instance.m_warBeginTime);
            SetLabel(GetTrans("leftTime"), TortaDorTools.GetTimeStrMinSec(startTime));
            // In the last 10 seconds the big number is shown and its scale tween restarts every
            // second; for example, a startTime of 7 shows 7 and pulses.
            if (startTime <= 10)
            {
                //开始倒计时
                SetActive(GetTrans("countDown"), true);
                SetLabel(GetTrans("countTime"), startTime.ToString());
                m_tweenScale.ResetToBeginning();
                m_tweenScale.Play();
            }
            else
            {
                SetActive(GetTrans("countDown"), false);
            }
            if (startTime <= 0)//战斗开始
            {
                StartWar();
            }
        }
    }

    /// <summary>
    /// 处理上场人员数量
    /// </summary>
    private void InitMemberNum()
    {
        SetLabel(GetTrans("leftMemberNum"), CTigerVsDragonSys.Instance.m_leftLiveIDLs.Count);
        SetLabel(GetTrans("rightMemberNum"), CTigerVsDragonSys.Instance.m_rightLiveIDLs.Count);
    }

	private List<CRTPVPPlayerData> m_friendPlayerDataLs = new List<CRTPVPPlayerData>();
	private TweenScale m_tweenScale;
	private CFightChatItem m_fightChatItem;
}
