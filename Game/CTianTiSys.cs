/*
 * Runs the client side of a matched 1v1 real-time PVP fight on a separate connection. A match push
 * from the main server stores the match data and opens the PVP connection under a timeout that
 * retries and then shows an error window. Once connected, StartFight registers both fighters with
 * RealTimePVPSys and switches game state after a short delay, setting m_isInWar. While that flag
 * is set, each SysUpdate checks whether the play window's end time is overdue. Results, quits,
 * timeouts and ready failures reach FinishFight, which closes the connection and clears the flag.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class CTianTiSys : ISystem
{
	/// <summary>
	/// Delay passed to Invoke before a connect attempt counts as failed; Init raises it to at least
	/// 10.
	/// </summary>
	private float m_laderErrWaitTime = 10;
	/// <summary>
	/// Retries made for the current match, reset by every match push and compared against
	/// m_constRetryConnectTime.
	/// </summary>
	private int m_retryConnectTime = 0;
	private int m_constRetryConnectTime = 1;
	public static CTianTiSys Instance;
	private SCLadder1MatchPush m_ladderMatchPush = null;
	public bool m_isInWar = false;

	public long m_enemyRid { get; private set; }

	public override void Init()
	{
		Instance = this;
		base.Init();
		SetEventListener();
		RegMainNetMsg();
		// Configured values below the floors are raised, so the wait becomes at least 10 and the
		// retry limit at least 1, which means at least one retry always happens.
		m_laderErrWaitTime = ConstantsData.GetValue(811327);
		m_laderErrWaitTime = m_laderErrWaitTime < 10 ? 10 : m_laderErrWaitTime;
		m_constRetryConnectTime = (int)ConstantsData.GetValue(811328);
		m_constRetryConnectTime = m_constRetryConnectTime < 1 ? 1 : m_constRetryConnectTime;
	}

	private void SetEventListener()
	{
		EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (x, y, z) =>
		{
			HandleExitGame();
		});

		EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadSuc, (x, y, z) =>
		{
			OnReqSingleChallengeReady((SCPackage)y);
		});

		EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadFail, (x, y, z) =>
		{
			OnReqSingleChallengeReadyFail((SCPackage)y);
		});

		EventSys.Instance.AddHander(EEventType.RTPVP_EnemyReadyDone, (x, y, z) =>
		{
			HandleEnemyReadyDone();
		});

		EventSys.Instance.AddHander(EEventType.EndCrossServerPvp1v1Game, (x, y, z) =>
		{
			// The event payload must be a boxed double; 1 and 2 are the outcome codes that
			// HandleResult acts on.
			HandleResult((double)y);
		});

	}

	void RegPvpNetMsg()
	{
		RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_CHANLLENGE_PLAYER_RAGE, (SCPackage msg) =>
		{
			PlayerRageSys.Instance.RecvPlayerRage(msg);
		});
	}

	void RegMainNetMsg()
	{
		//世界服主服务的推送收到消息开始发匹配消息
		CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_LADDER_1_MATCH_PUSH, StartSingleChallenge);

	}

	void HandleResult(double state)
	{

		HandlePlayWindow hw = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window, "") as HandlePlayWindow;
		// Deaths are only played while the play window's end time is still in the future;
		// otherwise the fight just closes.
		if (hw != null && hw.m_endTime > 0 && hw.m_endTime - TimerSys.Instance.GetCurrentDateTimeLong() > 0)
		{
			//失败时
			if ((int)state == 1)
			{
				if (RealTimePVPSys.Instance.m_player != null)
					RealTimePVPSys.Instance.m_player.HandleDeath();
			}
			//胜利时
			else if ((int)state == 2)
			{
				List<Creature> l = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(true);
				// Only the first creature of the enemy list is killed, and an empty list skips
				// this step.
				if (l.Count > 0)
				{
					Creature c = l[0];
					if (c != null)
						c.HandleDeath();
				}
			}
		}
		// The connection close event and FinishFight run for every result, whatever the state
		// value or window.
		EventSys.Instance.AddEventNow(EEventType.RTPVP_CloseConnect);
		FinishFight();
	}

	public override void Reset()
	{
		base.Reset();
	}

	public override void SysUpdate()
	{
		base.SysUpdate();
		HandleTimeEnd();
	}

	#region 战斗前加载

	public int GetSingleChallengeTime()
	{
		return (int)ConstantsData.GetValue(809009);
	}

	private void StartSingleChallenge(SCPackage msg)
	{
		// A new push restarts the retry count even when the push itself is then ignored.
		m_retryConnectTime = 0;
		// Pushes without flag set are ignored.
		if (msg != null && msg.body != null && msg.body.ladder1MatchPush != null && msg.body.ladder1MatchPush.flag)
		{
			m_ladderMatchPush = msg.body.ladder1MatchPush;
			EventSys.Instance.AddEventNow(EEventType.StartCrossServerPvp1v1Game, msg.body.ladder1MatchPush);
			CreateConnect(m_ladderMatchPush); //创建连接成功后才开始进入匹配界面
		}
	}

	private void CreateConnect(SCLadder1MatchPush data)
	{
		RealTimePVPSys.Instance.CreateConnect(data.ip, data.port, (bool isConnected) =>
		{
			if (isConnected)
			{
				CancelInvoke("HandleCreateConnectError");
				StartFight(data);
			}
		}, RegPvpNetMsg);
		// The failure timer starts after the connect call, and a successful connect cancels it by
		// name, so HandleCreateConnectError must keep exactly this name.
		Invoke("HandleCreateConnectError", m_laderErrWaitTime);
	}

	private void HandleCreateConnectError()
	{
		RealTimePVPSys.Instance.CloseConnect();
		// Example with a limit of 1: the first timeout finds 0 < 1, increments to 1 and
		// reconnects; the second finds 1 >= 1 and shows the error, giving limit + 1 attempts in
		// all.
		if (m_retryConnectTime >= m_constRetryConnectTime)
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(173010);//连接服务器失败
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
			HandleErrorWindow.m_noCallBack = null;
			HandleErrorWindow.m_okCallBack = (x, y) =>
			{
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
				LuaSystemRoot newPvp1v1Sys = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
				newPvp1v1Sys.CallLuaFunc("CloseMatchingWindow");
			};
			m_isInWar = false;
		}
		else
		{
			m_retryConnectTime++;
			CreateConnect(m_ladderMatchPush);
		}
	}

	private void StartFight(SCLadder1MatchPush data)
	{
		RealTimePVPSys.Instance.StartNewPVP(RealTimePVPSys.EnumRTPVPType.ERPT_TianTi,
			(object enemyData) =>
			{
				HandleHPScale((CreatureData)enemyData);
			},
			() =>
			{
				HandleHPScale(CPlayer.GetSelf());
			}
		);
		// Direction 1 gives this client side 1 with id 1001 and the enemy side 2 with id 2001; any
		// other value swaps them.
		bool requestFirst = data.direction == 1;
		// The shared fight data is cleared before both fighters are added.
		RealTimePVPSys.Instance.m_data.Reset();
		m_enemyRid = data.basicInfo.rid;
		RealTimePVPSys.Instance.m_data.AddSelf(requestFirst ? 1 : 2, requestFirst ? 1001 : 2001);
		RealTimePVPSys.Instance.m_data.AddPlayer(data.basicInfo, data.detailInfo, requestFirst ? 2 : 1, requestFirst ? 2001 : 1001);
		RealTimePVPSys.Instance.AddPreInitID(data.basicInfo.rid);
		SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
		LoadingState.IsNeedStopBg = true;
		CCardSys.Instance.UpdateCurrentFightCard(CCardSys.CardTeamType.ECCT_LADDER1);
		DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_TianTiRenShu);
		if (requestFirst)
		{
			DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_TianTiChangshu);
		}
		//变相延迟
		TimerSys.Instance.AddTimerEventByLeftTime(
			() =>
			{
				// m_isInWar is set only when this delayed callback runs, so the overdue check in
				// HandleTimeEnd stays off during the delay.
				EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, data.mapfile);
				m_isInWar = true;
			}, 2);
	}

	private void HandleHPScale(CreatureData cdata)
	{
		// Both sides get the same configured HP scale, and current HP is set to the scaled maximum
		// so each fighter starts full.
		cdata.m_maxHP.m_totalScale = ConstantsData.GetValue(809052);
		cdata.m_currentHP = (long)cdata.m_maxHP.m_totalValue;
	}

	#endregion

	#region 战斗时
	private void HandleExitGame()
	{
		if (!RealTimePVPSys.Instance.CheckIsTianTi())
			return;
		CSPackageBody req = new CSPackageBody();

		// FinishFight runs on the quit response and again from the timer below, so the fight ends
		// even if no response arrives; a second call repeats the same two steps.
		RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_QUIT, req, (SCPackage msg) =>
		{
			//退出自己的操作
			FinishFight();
		}, null, notConnectCB: null, canAbandon: false);
		
		TimerSys.Instance.AddTimerEventByLeftTime(()=>
		{
			FinishFight();
		}, 5);
	}

	public void FinishFight()
	{
		RealTimePVPSys.Instance.CloseConnect();
		m_isInWar = false;
	}

	private void OnReqSingleChallengeReady(SCPackage msg)
	{
		if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_TianTi)
		{
			// can_fight true means both sides are ready; otherwise this client waits for the
			// enemy.
			if (msg.body != null && msg.body.chanllengeReady != null && msg.body.chanllengeReady.can_fight)
			{
				TortaDorTools.PvpDebug("can fight");
				EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone);
			}
			else
			{
				TortaDorTools.PvpDebug("wait enemy");
				EventSys.Instance.AddEventNow(EEventType.RTSOLO_SelfReadyDone);
			}
		}
	}

	private void OnReqSingleChallengeReadyFail(SCPackage msg)
	{
		HandleErrorWindow.CallBack ok = null;
		// The error window appears only while the current mode matches and RealTimePVPSys reports
		// its PVP state.
		if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_TianTi && RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(173010);//连接服务器失败
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
			HandleErrorWindow.m_noCallBack = null;
			if (ok == null)
			{
				// OK finishes the fight first, then raises the exit event.
				ok = (object p1, object p2) =>
				{
					//退出游戏
					FinishFight();
					EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
				};

			}
			HandleErrorWindow.m_okCallBack = ok;
			TortaDorTools.PvpDebug("ready fail");
		}

	}

	private void HandleEnemyReadyDone()
	{
		if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_TianTi)
		{
			EventSys.Instance.AddEventNow(EEventType.RTSOLO_EnemyReadyDone);
		}
	}

	private void HandleTimeEnd()
	{
		if (TortaDorWindowMgr.Instance != null && TimerSys.Instance != null && RealTimePVPSys.Instance != null
			&& RealTimePVPSys.Instance.CheckIsTianTi() && m_isInWar )
		{
			WindowRoot r = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window, "");
			
			if (r != null)
			{
				HandlePlayWindow hw = r as HandlePlayWindow;
				// Fires once the end time is at least 8 behind now, e.g. an end of 100 and a now
				// of 108 give -8. HandleNetFailed clears m_isInWar, so later updates do not fire
				// it again.
				if (hw != null && hw.m_endTime > 0 && hw.m_endTime - TimerSys.Instance.GetCurrentDateTimeLong() <= -8)
				{
					HandleNetFailed();
				}
			}
		}
	}

	public void HandleNetFailed()
	{
		FinishFight();//网络断开和超时的处理一样
		// This path sets the error text by ID, unlike the other error paths here that set
		// m_contentStr.
		HandleErrorWindow.m_contentID = 182149;//服务器无活动
		HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
		};

		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
	}
	#endregion
	
	/// <summary>
	/// Passes four configured constants to the shared coefficient calculation in the order 809053,
	/// 809054, 809056, 809055.
	/// </summary>
	public float GetCoef(int attackerFight, int defenserFight)
	{
		return CAttackDamageCaculate.Instance.GetCoef(attackerFight, defenserFight,
			ConstantsData.GetValue(809053),
			ConstantsData.GetValue(809054),
			ConstantsData.GetValue(809056),
			ConstantsData.GetValue(809055));
	}
}
