/*
 * Drives the in-battle HUD window: it reacts to widget clicks, held skill and attack buttons and
 * the joystick, sets up widgets for the current game mode, and refreshes timers each frame. A
 * click passes several guards, then dispatches on the GameObject name, mostly posting events to
 * m_eventSystem and spawning a short effect through AddFx. Pressing attack sets m_isPressingX, and
 * Update's call to UpdateInput turns that held flag into NormalAttack events spaced by
 * deltaCallTime. InitWindowDetail configures widgets per game type and calls
 * FixLadderTournamentWidget last, so the ladder and guild-war layout overrides earlier settings.
 * UpdateLevelLimitTime counts m_limitTime down each frame and redraws the timer label only when
 * the shown minute or second changes.
 */
using System;
using UnityEngine;



public partial class HandlePlayWindow : WindowRoot
{
	/// <summary>
	/// Rejected clicks still hide the score board, because that event is posted before any guard
	/// runs. The guards are the button's own check, cut-scene animation or state change, and player
	/// death. Any early return also skips the final step that closes the fujiangzhaohuan panel.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (!this.CheckBtnCanClick(gb, false))
		{
			return;
		}
		if (this.m_isCutSceneAnimState || this.m_isInChangeState)
		{
			return;
		}
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
		{
			return;
		}
		string widgetName = gb.name;
		// Every widget whose name contains "fujiang" falls into one case, so each such button
		// calls CallCardCreature with its own transform.
		if (widgetName.Contains("fujiang"))
		{
			widgetName = "fujiang";
		}
		switch (widgetName)
		{
		// Stacked case labels let two buttons share one action, here both sending Skill01.
		case "skill6Btn":
		case "skill1Btn":
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill01, null);
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			// This is a one-shot cut-scene step: clearing m_isSkill1Button means pause event 3
			// fires only the first time after the flag is set.
			if (GameState.m_currentGameType == GameType.TYPE_CutScene && this.m_isSkill1Button)
			{
				m_eventSystem.AddEventNow(EEventType.CutScenePause, 3, null);
				this.m_isSkill1Button = false;
			}
			break;
		case "skill8Btn":
		case "skill3Btn":
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill03, null);
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			break;
		case "skill9Btn":
		case "skill4Btn":
			// These two buttons only play the click effect here; no attack message is posted for
			// them in this method.
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			break;
		case "peerlessBtn":
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module16, true);
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_PeerlessBegin, null, null);
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			GameRoot.GetGameSystem<CFightInfoSys>().setUsePeerless();
			break;
		case "Autobtn":
		case "worldBoss_Autobtn":
			this.HandleAutoBtn();
			NewPlayerGuideSys.Instance.HandleAutoCombat();
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
			break;
		case "AutoReleasebtn":
			this.HandleAutoReleaseBtn();
			this.SetAutoAttackEffect();
			break;
		case "qteBtn":
			m_eventSystem.AddEventNow(EEventType.QTESkillStart, null, null);
			// Hiding qteRoot removes the QTE button after the first press. The effect is attached
			// to the transform found by name rather than to gb.
			SetActive(base.GetTrans("qteRoot"), false);
			this.AddButtonEffect("fx_jinengdianji_ui", base.GetTrans(widgetName));
			base.TriggerNewPlayerGuideBtn(widgetName);
			break;
		case "changeWeaponBtn":
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon1, null);
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
			base.TriggerNewPlayerGuideBtn(widgetName);
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module46, false);
			break;
		case "pauseBtn":
			this.HandlePasueGame();
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
			break;
		case "exitGameBtn":
			this.HandleExitGameBtn();
			break;
		case "TeamFuben_exitGameBtn":
			this.HandleExitGameBtn();
			break;
		case "defenseBtn":
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Dodge, null);
			this.AddButtonEffect("fx_gongjidianji_ui", gb.transform);
			// This is a cut-scene step like the skill1 one. It also re-enables the joystick and
			// posts door-trigger event 9, and the flag limits it to one run per setting.
			if (GameState.m_currentGameType == GameType.TYPE_CutScene && this.m_isRollButton)
			{
				m_eventSystem.AddEventNow(EEventType.CutScenePause, 4, null);
				this.m_isRollButton = false;
				this.moveJoystic.GetComponent<EasyJoystick>().enable = true;
				m_eventSystem.AddEventNow(EEventType.CutSceneTriggerDoor, 9, null);
			}
			break;
		case "fujiang":
			this.CallCardCreature(gb.transform);
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			break;
		case "closeFujiang":
			SetActive(base.GetTrans("fujiangzhaohuan"), false);
			break;
		case "frame":
			// This cut-scene step uses pause code 5 and hands movement back to the joystick once.
			if (GameState.m_currentGameType == GameType.TYPE_CutScene && this.m_isSton)
			{
				m_eventSystem.AddEventNow(EEventType.CutScenePause, 5, null);
				this.m_isSton = false;
				this.moveJoystic.GetComponent<EasyJoystick>().enable = true;
			}
			break;
		case "buff_add_btn":
			this.HandleAddBuffId();
			break;
		case "unselected":
			this.SetSelectsBtnActive(false);
			this.SetConditionToWindow();
			break;
		case "selected":
			this.SetSelectsBtnActive(true);
			break;
		case "btn_open_chat":
		{
			// The chat window type is 101 for RTPVP and TigerVsDragon, 100 for team fuben, and 0
			// for every other mode.
			int type = 0;
			if (GameState.m_currentGameType == GameType.TYPE_RTPVP || GameState.m_currentGameType == GameType.TYPE_TigerVsDragon)
			{
				type = 101;
			}
			else if (GameState.m_currentGameType == GameType.TYPE_TeamFuBen)
			{
				type = 100;
			}
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, type, "");
			break;
		}
		}
		// Clicks that pass the guards close the fujiangzhaohuan panel unless they come from
		// joystickBtn, which is not a switch case. This includes the fujiang button itself after
		// it calls its card.
		if (widgetName != "joystickBtn")
		{
			SetActive(base.GetTrans("fujiangzhaohuan"), false);
		}
	}

	/// <summary>
	/// Press and release form a pair. The press is gated by CheckBtnCanClick, but the release
	/// always posts ReleaseSkillBtn, so a held skill is always let go. The attack message matches
	/// HandleSkill2Btn; only the guide trigger name differs, and there is no ClickedSkillBtn call.
	/// </summary>
	private void HandleSkill7Btn(GameObject button, bool isPress)
	{
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (isPress)
		{
			if (!this.CheckBtnCanClick(button, false))
			{
				return;
			}
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill02, null);
			this.AddButtonEffect("fx_jinengdianji_ui", button.transform);
			base.TriggerNewPlayerGuideBtn("skill7Btn");
		}
		else
		{
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
		}
	}

	/// <summary>
	/// Works like HandleSkill7Btn, and also reports the press to NewPlayerGuideSys.ClickedSkillBtn
	/// so the guide can advance.
	/// </summary>
	private void HandleSkill2Btn(GameObject button, bool isPress)
	{
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (isPress)
		{
			if (!this.CheckBtnCanClick(button, false))
			{
				return;
			}
			m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill02, null);
			this.AddButtonEffect("fx_jinengdianji_ui", button.transform);
			base.TriggerNewPlayerGuideBtn("skill2Btn");
			NewPlayerGuideSys.Instance.ClickedSkillBtn("skill2Btn");
		}
		else
		{
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
		}
	}

	/// <summary>
	/// The pause window and the GamePause event are sent only if the level is not already paused,
	/// so a second press opens nothing new. The level time limit is paused in either case.
	/// </summary>
	private void HandlePasueGame()
	{
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, true, 0, "", null);
			m_eventSystem.AddEventNow(EEventType.GamePause, true, null);
		}
		this.setLevelLimitTimeStatus(true);
	}

	/// <summary>
	/// Sets the static fields of HandleErrorWindow before opening it, because the window reads its
	/// text and callbacks from them. The OK callback is cached in s_errorCallBack, so it is built
	/// once and shared.
	/// </summary>
	private void HandleExitGameBtn()
	{
		HandleErrorWindow.CallBack callBack = null;
		HandleErrorWindow.m_contentID = GameState.instance.m_currentGame.GetQuitTextID();
		if (HandlePlayWindow.s_errorCallBack == null)
		{
			HandlePlayWindow.s_errorCallBack = new HandleErrorWindow.CallBack(OnQuitOk);
		}
		HandleErrorWindow.m_okCallBack = HandlePlayWindow.s_errorCallBack;
		// In ladder or real-time guild war, cancelling re-enables the joystick and hides
		// joyFingerPoint. Other modes clear m_noCallBack, so a callback from an earlier call is
		// not reused.
		if (GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar())
		{
			if (callBack == null)
			{
				callBack = new HandleErrorWindow.CallBack(delegate(object p1, object p2)
				{
					this.GetTrans("Move Joystick").GetComponent<EasyJoystick>().enabled = true;
					this.SetActive(this.GetTrans("joyFingerPoint"), false);
				});
			}
			HandleErrorWindow.m_noCallBack = callBack;
		}
		else
		{
			HandleErrorWindow.m_noCallBack = null;
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
	}

	/// <summary>
	/// Receives both press and release of the attack button.
	/// </summary>
	private void DoAttackBtn(GameObject button, bool ispress)
	{
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (this.m_isCutSceneAnimState)
		{
			return;
		}
		if (!this.CheckBtnCanClick(button, false))
		{
			return;
		}
		base.TriggerNewPlayerGuideBtn("attackBtn");
		// Only the rising edge (not held, now pressed) forces UpdateInput, so the first hit fires
		// at once instead of waiting out the throttle. Later hits come from Update while
		// m_isPressingX stays true.
		if (!this.m_isPressingX && ispress)
		{
			this.UpdateInput(true);
		}
		this.m_isPressingX = ispress;
		if (ispress)
		{
			this.AddButtonEffect("fx_gongjidianji_ui", base.GetTrans("attackBtn"));
		}
		SetActive(base.GetTrans("fujiangzhaohuan"), false);
		// Pause code 2 marks the cut-scene attack step, and clearing the flag keeps it to a single
		// firing.
		if (GameState.m_currentGameType == GameType.TYPE_CutScene && this.m_isCutSceneAttack)
		{
			m_eventSystem.AddEventNow(EEventType.CutScenePause, 2, null);
			this.m_isCutSceneAttack = false;
		}
	}

	/// <summary>
	/// Releases the held attack except in snatch fights, in cut scenes, or while the guide system
	/// refuses. In those cases m_isPressingX keeps its value and attacks continue.
	/// </summary>
	private void SetAttackFalse()
	{
		if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Snatch)
		{
			return;
		}
		if (!NewPlayerGuideSys.Instance.CanSetAttackFalse())
		{
			return;
		}
		if (GameState.GetGameType() == GameType.TYPE_CutScene)
		{
			return;
		}
		this.m_isPressingX = false;
	}

	private void UpdateInput(bool forceCall = false)
	{
		// Throttle: without forceCall, sends are spaced at least deltaCallTime apart. With
		// deltaCallTime 0.2 and a last send at 10.0, a call at 10.1 returns and one at 10.2 sends.
		if (GameRoot.m_gameTime - this.m_lastCallInputTime < this.deltaCallTime && !forceCall)
		{
			return;
		}
		// In cut-scene animation the hold is dropped, but a forced call still sends one attack
		// because forceCall stays true.
		if (this.m_isCutSceneAnimState && this.m_isPressingX)
		{
			this.m_isPressingX = false;
		}
		// In the waiting area both the hold and the force are cleared, so even the rising-edge
		// call from DoAttackBtn sends nothing.
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea && this.m_isPressingX)
		{
			this.m_isPressingX = false;
			forceCall = false;
		}
		if (this.m_isPressingX || forceCall)
		{
			m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack, null);
			this.m_lastCallInputTime = GameRoot.m_gameTime;
		}
	}

	/// <summary>
	/// Click effects live for 0.3 and sit at the button's local origin.
	/// </summary>
	private void AddButtonEffect(string fxName, Transform trans)
	{
		this.AddFx(fxName, 0.3f, trans, Vector3.zero);
	}

	/// <summary>
	/// The effect is instantiated from the RT_SkillItem resources and parented under the given
	/// transform. Its local rotation and scale are reset, so it follows the parent's placement and
	/// size. An AttackItemCtrl found in its children is reused, or one is added to the root, and
	/// the time is passed to its Init.
	/// </summary>
	public void AddFx(string name, float time, Transform parent, Vector3 postion)
	{
		GameObject fxGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, false);
		fxGO.SetActive(true);
		Transform fxTrans = fxGO.transform;
		fxTrans.parent = parent;
		fxTrans.localPosition = postion;
		fxTrans.localEulerAngles = Vector3.zero;
		fxTrans.localScale = Vector3.one;
		NGUITools.SetActive(fxGO, true);
		AttackItemCtrl attackItemCtrl = fxTrans.GetComponentInChildren<AttackItemCtrl>();
		if (attackItemCtrl == null)
		{
			attackItemCtrl = fxGO.AddComponent<AttackItemCtrl>();
		}
		attackItemCtrl.Init(null, time, 0, 0, null, 0, false, null, false, 1f);
	}

	private void InitWindowDetail()
	{
		SetActive(base.GetTrans("timer"), false);
		SetActive(base.GetTrans("ComboPopupRoot"), false);
		SetActive(base.GetTrans("joyFingerPoint"), false);
		this.LoadIcon(base.GetTrans("heroIocn"), this.GetHeadByAvatar(-1));
		// The level label shows a fixed 60 in cut scenes and the account level elsewhere.
		base.SetLabel(base.GetTrans("lv_label"), (GameState.m_currentGameType == GameType.TYPE_CutScene) ? 60 : (int)CAccMgr.Instance.Level);
		this.InitFx();
		this.HandleBoomTimeUI(true, false);
		this.UpdateHP(true);
		this.UpdateRage();
		this.InitBossHP(null);
		base.StartCoroutine(this.SetBoosRootPos());
		this.InitAutoEffect();
		// The chat root is hidden in these modes. The open-chat button is shown only for RTPVP,
		// team fuben and TigerVsDragon, which are the modes that HandleWidgetClick gives a nonzero
		// chat type.
		if (GameState.m_currentGameType == GameType.TYPE_CutScene || GameState.m_currentGameType == GameType.TYPE_WorldBoss || GameState.m_currentGameType == GameType.TYPE_GuildWarBattle || RealTimePVPSys.Instance.CheckIsRTPVE() || PveTeamSys.Instance.CheckISPveTeam() || RealTimePVPSys.Instance.CheckIsTigerVsDragon())
		{
			SetActive(this.chat_root, false);
		}
		else
		{
			SetActive(this.chat_root, true);
			if (GameState.m_currentGameType == GameType.TYPE_RTPVP || GameState.m_currentGameType == GameType.TYPE_TeamFuBen || GameState.m_currentGameType == GameType.TYPE_TigerVsDragon)
			{
				SetActive(this.GetTrans(this.chat_root, "btn_open_chat"), true);
			}
			if (!Constants.IsSmallTw)
			{
				this.m_fightChatItem.ResetFightChatItem();
			}
		}
		if (GameState.GetGameType() != GameType.TYPE_TeamFuBen)
		{
			// In a fuben on full auto, a player whose VIP check disallows auto release drops to
			// half auto. Any exception from that check is swallowed, leaving the mode unchanged.
			if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben && AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_Auto)
			{
				try
				{
					if (!VipSys.Instance.CheckCanAutoRelease())
					{
						AutoAttackSys.instance.m_currentAAT = AutoAttackSys.AutoAttackType.AAT_HalfAuto;
					}
				}
				catch (Exception)
				{
				}
			}
			if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
			{
				AutoAttackSys.instance.m_currentAAT = AutoAttackSys.AutoAttackType.AAT_None;
			}
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InitFindWayByRecord, null, null);
		}
		// Runs after every auto-mode change above, so the effect shows the final mode.
		this.SetAutoAttackEffect();
		if (GameState.GetGameType() == GameType.TYPE_Expedition)
		{
			this.AddPlayerMonsterHeadDataForExpedition();
		}
		// This static play time restarts at zero for each window init; UpdateLevelLimitTime adds
		// frame time to it.
		HandlePlayWindow.m_playTime = 0f;
		if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
		{
			this.SetStarsActive(true);
			this.InitFubenConditionDataDic();
		}
		else
		{
			this.SetStarsActive(false);
		}
		this.InitBatch();
		this.m_isPressingX = false;
		this.InitSkillBg();
		this.InitBuffIco();
		this.InitChangeWeaponRoot();
		this.InitRage();
		SetActive(this.GetTrans(this.GetTrans("topRight"), "kill_monster"), false);
		this.HideDieFx();
		// initPauseBtn sets pauseBtn first. The m_currentState branch below may then override it
		// per mode, and the later assignment wins.
		this.initPauseBtn();
		if (this.m_currentState == 1)
		{
			this.InitWorldBossDetail();
		}
		else if (this.m_currentState == 2)
		{
			this.InitGuildWarAttackCityDetail();
		}
		else
		{
			SetActive(base.GetTrans("worldBossRoot"), false);
			// In these competitive or shared modes the pause button is swapped for the exit
			// button. The next group gets neither, and all remaining modes get pause only.
			if (GameState.m_currentGameType == GameType.TYPE_Snatch || GameState.m_currentGameType == GameType.TYPE_TeamFuBen || GameState.m_currentGameType == GameType.TYPE_YunBiao || RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsTianTi() || RealTimePVPSys.Instance.CheckIsSolo() || GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
			{
				SetActive(base.GetTrans("pauseBtn"), false);
				SetActive(base.GetTrans("TeamFuben_exitGameBtn"), true);
			}
			else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen || RealTimePVPSys.Instance.CheckIsRTPVE() || PveTeamSys.Instance.CheckISPveTeam() || RealTimePVPSys.Instance.CheckIsTigerVsDragon())
			{
				SetActive(base.GetTrans("pauseBtn"), false);
				SetActive(base.GetTrans("TeamFuben_exitGameBtn"), false);
			}
			else
			{
				SetActive(base.GetTrans("TeamFuben_exitGameBtn"), false);
				SetActive(base.GetTrans("pauseBtn"), true);
			}
		}
		this.InitTeamFuBenWindow();
		this.InitGuildWarWindow();
		if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle || RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			SetActive(this.GetTrans(this.GetTrans("topRight"), "Autobtn"), false);
		}
		else
		{
			SetActive(this.GetTrans(this.GetTrans("topRight"), "Autobtn"), true);
		}
		this.m_isCanCallCard = false;
		this.m_isInBossFight = false;
		base.TriggerNewPlayerGuideUIWindow();
		// In real-time PVP the peerlessDisable overlay is hidden and the top_left panel depth is
		// set to 1; other modes show the overlay.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			SetActive(GetTrans("peerlessDisable"), false);
			Transform tfTopLeft = GetTrans("top_left");
			if (tfTopLeft != null)
			{
				UIPanel panel = tfTopLeft.GetComponent<UIPanel>();
				if (panel != null)
				{
					panel.depth = 1;
				}
			}
		}
		else
		{
			SetActive(GetTrans("peerlessDisable"), true);
		}
		if (TortadorVersion.Instance.CheckIsPrePublish())
		{
			SetActive(GetTrans("peerlessRoot"), false);
		}
		// Runs last so its layout changes for ladder and RT guild war are not undone by the
		// settings above.
		this.FixLadderTournamentWidget();
	}

	private void FixLadderTournamentWidget()
	{
		// Applies only while the window is open and in ladder tournament or RT guild war;
		// otherwise nothing changes.
		if (this.m_open && (GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar()))
		{
			Transform topRightTrans = this.GetTrans("top_right");
			// The timer is shifted 1000 units up instead of deactivated. The offset adds to its
			// current position, so each extra call pushes it further.
			this.GetTrans(topRightTrans, "timer").localPosition += new Vector3(0f, 1000f, 0f);
			this.GetTrans(topRightTrans, "TeamFuben_exitGameBtn").localPosition = new Vector3(-73f, -147f, 0f);
			Transform heroRootTrans = this.GetTrans(this.GetTrans("top_left"), "HeroRoot");
			this.SetActive(this.GetTrans(heroRootTrans, "backBG"), false);
			this.SetActive(this.GetTrans(heroRootTrans, "heroIocn"), false);
			this.SetActive(this.GetTrans(heroRootTrans, "HPRoot"), false);
			this.SetActive(this.GetTrans(heroRootTrans, "MPRoot"), false);
			this.SetActive(this.GetTrans(heroRootTrans, "lv_label"), false);
			this.SetActive(this.GetTrans(heroRootTrans, "smallBuffRoot"), false);
			UIAnchor topRightAnchor = this.GetTrans("topRight").GetComponent<UIAnchor>();
			// With runOnlyOnce off and the anchor enabled, NGUI keeps re-anchoring topRight
			// instead of positioning it a single time.
			topRightAnchor.runOnlyOnce = false;
			topRightAnchor.enabled = true;
			this.SetupLadderTournamentChangeWeapon();
		}
	}

	/// <summary>
	/// Each restyle is applied only when its atlas loads; otherwise the old sprites stay. The cover
	/// becomes a Radial360 filled sprite, so its fill amount draws as a circular sweep.
	/// </summary>
	private void SetupLadderTournamentChangeWeapon()
	{
		Transform changeWeaponRootTrans = this.GetTrans(this.GetTrans("top_left"), "changeWeaponRoot");
		Transform btnBgTrans = this.GetTrans(this.GetTrans(changeWeaponRootTrans, "changeWeaponBtn"), "bg");
		Transform btnFrameTrans = this.GetTrans(this.GetTrans(changeWeaponRootTrans, "changeWeaponBtn"), "btn_bg");
		UISprite sprite = btnBgTrans.GetComponent<UISprite>();
		UIAtlas atlas = CUIRessLoadSys.Instance.GetUIAtlas("UI_new");
		if (atlas != null)
		{
			sprite.atlas = atlas;
			sprite.spriteName = "ico_common_switch";
			sprite.width = 92;
			sprite.height = 90;
			sprite = btnFrameTrans.GetComponent<UISprite>();
			sprite.atlas = atlas;
			sprite.spriteName = "ico_common_switch";
			sprite.width = 92;
			sprite.height = 90;
		}
		Transform coverBgTrans = this.GetTrans(this.GetTrans(changeWeaponRootTrans, "changeWeaponCover"), "bg");
		atlas = CUIRessLoadSys.Instance.GetUIAtlas("UI_fighticons");
		if (atlas != null)
		{
			sprite = coverBgTrans.GetComponent<UISprite>();
			sprite.atlas = atlas;
			sprite.spriteName = "frame_skill_bg";
			sprite.width = 92;
			sprite.height = 90;
			sprite.type = UISprite.Type.Filled;
			sprite.fillDirection = UISprite.FillDirection.Radial360;
			sprite.color = new Color32(4, 0, 0, 180);
		}
		Transform skill4RootTrans = this.GetTrans(this.GetTrans("bottom_right"), "skill4Root");
		this.SetActive(skill4RootTrans, false);
		Transform skill9RootTrans = this.GetTrans(this.GetTrans("bottom_right"), "skill9Root");
		this.SetActive(skill9RootTrans, false);
		// Both skill roots are hidden, and the change-weapon root takes the position of the higher
		// one, with a tie going to skill9. For example, y 3 for skill4 and 5 for skill9 gives
		// skill9's position.
		changeWeaponRootTrans.position = ((skill4RootTrans.position.y <= skill9RootTrans.position.y) ? skill9RootTrans.position : skill4RootTrans.position);
	}

	/// <summary>
	/// The joystick, background and virtual screen are set up only on the first call, while the
	/// offset is recomputed on every call. Virtual width keeps the screen aspect: a 1920x1080
	/// screen with virtual height 640 gives a width of about 1137.8.
	/// </summary>
	private void InitMyJoyStick()
	{
		VirtualScreen virtualScreen = null;
		if (this.m_joyStick == null)
		{
			this.m_joyStick = base.GetTrans("Move Joystick").GetComponent<EasyJoystick>();
			this.joyStickBgTrans = TortaDorUITools.GetTrans(base.GetTrans("joystickBtn"), "btn_bg");
			if (this.joyStickBgTrans != null)
			{
				this.joyStickBgTrans.GetComponent<UISprite>().alpha = 0.65f;
			}
			this.m_joyStick.touchColor = new Color(1f, 1f, 1f, 0.65f);
			virtualScreen = base.GetTrans("virtualScreen").GetComponent<VirtualScreen>();
			virtualScreen.virtualHeight = (float)TortaDorWindowMgr.Instance.GetScreenHeight();
			virtualScreen.virtualWidth = (float)Screen.width * 1f / (float)Screen.height * virtualScreen.virtualHeight;
		}
		Vector2 joystickPositionOffset = Vector2.zero;
		joystickPositionOffset.x = base.GetTrans("joystickBtn").localPosition.x + base.GetTrans("joystickBtn").parent.localPosition.x;
		// Converts the summed local y into a distance from the top edge. With screen height 640,
		// button y 50 and parent y 100, the offset y is 490. The iPhone X offset then shifts x.
		joystickPositionOffset.y = (float)TortaDorWindowMgr.Instance.GetScreenHeight() - (base.GetTrans("joystickBtn").localPosition.y + base.GetTrans("joystickBtn").parent.localPosition.y);
		joystickPositionOffset.x += (float)TortaDorWindowMgr.Instance.GetIphoneXOffset();
		this.m_joyStick.JoystickPositionOffset = joystickPositionOffset;
	}

	/// <summary>
	/// Type 0 restores the dimmed 0.65 look used at init, and type 1 makes the joystick fully
	/// opaque. Any other value leaves both unchanged.
	/// </summary>
	private void HandleJoyStickAlpha(int type)
	{
		Transform joystickBtnTrans = base.GetTrans("joystickBtn");
		if (type == 0)
		{
			if (this.joyStickBgTrans != null)
			{
				this.joyStickBgTrans.GetComponent<UISprite>().alpha = 0.65f;
			}
			this.m_joyStick.touchColor = new Color(1f, 1f, 1f, 0.65f);
		}
		else if (type == 1)
		{
			if (this.joyStickBgTrans != null)
			{
				this.joyStickBgTrans.GetComponent<UISprite>().alpha = 1f;
			}
			this.m_joyStick.touchColor = new Color(1f, 1f, 1f, 1f);
		}
	}

	private void HandleJoyStickDir(float x, float y)
	{
		Transform dirRootTrans = base.GetTrans("dirRoot");
		int index = -1;
		if (x == 0f && y == 0f)
		{
			index = -1;
		}
		else
		{
			// Yaw of the flipped input, in 0 to 360, rounded to the nearest 45-degree sector.
			// Input (0, 1) gives yaw 180 and index 4. Input (-1, 0) gives yaw 90 and index 2. Yaw
			// 350 rounds to 8, and the modulo folds it to 0.
			float yaw = Quaternion.LookRotation(new Vector3(-x, 0f, -y)).eulerAngles.y;
			index = (int)(yaw / 45f + 0.5) % 8;
		}
		this.SetDir(dirRootTrans, index);
	}

	/// <summary>
	/// Exactly the child whose name equals the index text is shown. An index of -1 hides every
	/// child unless one is named "-1".
	/// </summary>
	private void SetDir(Transform rootTrans, int index)
	{
		for (int i = 0; i < rootTrans.childCount; i++)
		{
			Transform child = rootTrans.GetChild(i);
			if (child.name == index.ToString())
			{
				SetActive(child, true);
			}
			else
			{
				SetActive(child, false);
			}
		}
	}

	private void InitNPCPara()
	{
		// The NPC head panel appears only in Convoy and Defend modes.
		if (GameState.GetGameType() == GameType.TYPE_Convoy || GameState.GetGameType() == GameType.TYPE_Defend)
		{
			SetActive(base.GetTrans("NPC_root"), true);
			this.InitNPCHead();
		}
		else
		{
			SetActive(base.GetTrans("NPC_root"), false);
		}
	}

	private void UpdateNPCParaPos()
	{
		// A visible boss bar places the NPC panel 32.44 right of and 105 below it. Otherwise y is
		// half the screen height minus 50, using integer division: height 641 gives 270.
		if (NGUITools.GetActive(base.GetTrans("BossRoot").gameObject))
		{
			Vector3 npcPos = base.GetTrans("BossRoot").localPosition;
			npcPos.x += 32.44f;
			npcPos.y -= 105f;
			base.GetTrans("NPC_root").localPosition = npcPos;
		}
		else
		{
			Vector3 npcPos = Vector3.zero;
			npcPos.x = 32.44f;
			npcPos.y = (float)(TortaDorWindowMgr.Instance.GetScreenHeight() / 2 - 50);
			base.GetTrans("NPC_root").localPosition = npcPos;
		}
	}

	/// <summary>
	/// Runs once per frame. UpdateInput(false) is the call that repeats held attacks under its
	/// throttle.
	/// </summary>
	private void Update()
	{
		this.UpdateLevelLimitTime();
		this.UpdateCDList();
		this.UpdateAttackElementsPos();
		this.UpdatePickupPopup();
		this.CheckComboPopup(false);
		this.UpdateBossData();
		this.UpdateInput(false);
		this.UpdateMonsterChat();
		this.UpdateBuffState();
		this.UpdateChargeSkill();
		this.UpdateDropTips();
		this.UpdateConsumeSkill();
		this.HandleAddBuff();
		this.UpdateCalledCardLeftTime();
		this.UpdateHidenMonsterCutDownTime();
		this.UpdateSceneBuffTriggerBuff();
		this.UpdatePlayerMonsterBlood();
	}

	private void initPauseBtn()
	{
		if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
		{
			SetActive(base.GetTrans("pauseBtn"), false);
		}
		else
		{
			SetActive(base.GetTrans("pauseBtn"), true);
		}
	}

	/// <summary>
	/// Keyboard B shows Add_BuffRoot and slides it in, and N plays the tween back without
	/// deactivating it.
	/// </summary>
	private void HandleAddBuff()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			Transform buffRootTrans = TortaDorUITools.GetTrans(this.GetTrans("topLeft"), "Add_BuffRoot");
			NGUITools.SetActive(buffRootTrans.gameObject, true);
			buffRootTrans.GetComponent<TweenPosition>().PlayForward();
		}
		else if (Input.GetKeyDown(KeyCode.N))
		{
			TortaDorUITools.GetTrans(this.GetTrans("topLeft"), "Add_BuffRoot").GetComponent<TweenPosition>().PlayReverse();
		}
	}

	private void HandleAddBuffId()
	{
		// Does nothing when Constants.RELEASE is set.
		if (Constants.RELEASE)
		{
			return;
		}
		GameObject playerGO = GameObject.FindGameObjectWithTag("Player");
		Transform buffRootTrans = TortaDorUITools.GetTrans(this.GetTrans("topLeft"), "Add_BuffRoot");
		NGUITools.SetActive(buffRootTrans.gameObject, true);
		Transform buffIdTrans = TortaDorUITools.GetTrans(buffRootTrans, "buff_id");
		NGUITools.SetActive(buffIdTrans.gameObject, true);
		string buffIdText = buffIdTrans.GetComponent<UILabel>().text;
		int id = 0;
		// Label text that is not an integer adds no buff. A parsed id goes to the Player-tagged
		// object's Creature, if it has one.
		if (int.TryParse(buffIdText, out id))
		{
			Creature creature = playerGO.GetComponent<Creature>();
			if (creature != null)
			{
				CBuffSys.Instance.AddBuffToBuffSys(id, creature, BuffCauseType.None, 0);
			}
		}
	}

	/// <summary>
	/// Backed by _m_limitTime, so every read and write goes through its m_value.
	/// </summary>
	private float m_limitTime
	{
		get
		{
			return this._m_limitTime.m_value;
		}
		set
		{
			this._m_limitTime.m_value = value;
		}
	}

	private void UpdateLevelLimitTime()
	{
		// World boss shows its own countdown and returns, so the level timer below never runs in
		// that mode. Guild war attack city sets the same label but continues.
		if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
		{
			base.SetLabel(base.GetTrans("worldBossTimeLimit"), TortaDorTools.GetSecToStr((int)WorldBossSys.Instance.GetACEndLeft()));
			return;
		}
		if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
		{
			base.SetLabel(base.GetTrans("worldBossTimeLimit"), TortaDorTools.GetSecToStr((int)CGuildWarSys.Instance.GetGameEndLeftTime()));
		}
		// Death or completion freezes the timer at its last value.
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			return;
		}
		if (this.m_isLevelLimitOpen && !this.m_pasueLevelLimitTime)
		{
			if (this.timerLabel == null)
			{
				this.timerLabel = base.GetTrans(base.GetTrans("timer"), "label");
			}
			if (this.m_limitTime > 0f)
			{
				// The shared StringBuilder is emptied before each rebuild.
				this.curString.Length = 0;
				// Guild fuben and RTPVP derive the time from m_endTime minus the current time,
				// clamped at 0, so it follows real time. Other modes subtract frame time and also
				// accumulate the static m_playTime.
				if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen || GameState.m_currentGameType == GameType.TYPE_RTPVP)
				{
					long now = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
					this.m_limitTime = (float)(this.m_endTime - now);
					if (this.m_limitTime < 0f)
					{
						this.m_limitTime = 0f;
					}
				}
				else
				{
					this.m_limitTime -= Time.deltaTime;
					HandlePlayWindow.m_playTime += Time.deltaTime;
				}
				HandlePlayWindow.m_logTime = this.m_limitTime;
				GameRoot.GetGameSystem<CFightInfoSys>().CheckById(4, 0);
				// Splits the remaining seconds into minutes and seconds. Example: 125.7 gives minutes
				// = 2 and seconds = 5, shown as "02:05".
				int minutes = (int)(this.m_limitTime / 60f);
				int seconds = (int)(this.m_limitTime - (float)(minutes * 60));
				// The label is rebuilt only when the displayed minute or second changes. At 125.7
				// then 125.2 both show 02:05, so the second frame returns here.
				if (minutes == this.m_lastMin && seconds == this.m_lastSec)
				{
					return;
				}
				this.m_lastMin = minutes;
				this.m_lastSec = seconds;
				if (GameState.GetGameType() != GameType.TYPE_Defend)
				{
					// At or below the configured threshold, the text gets a red color prefix and a
					// one-time scale-up action guarded by labelActionFlag. Defend mode never turns
					// red.
					if (this.m_limitTime <= ConstantsData.GetValue(EnumConstants.EC_FuBenTimeChangColorValue))
					{
						this.curString.Append("[ff0000]");
						if (minutes < 10)
						{
							this.curString.Append("0");
							this.curString.Append(minutes);
						}
						else
						{
							this.curString.Append(minutes);
						}
						this.curString.Append(":");
						if (seconds < 10)
						{
							this.curString.Append("0");
							this.curString.Append(seconds);
						}
						else
						{
							this.curString.Append(seconds);
						}
						base.SetLabel(this.timerLabel, this.curString.ToString());
						if (!this.labelActionFlag)
						{
							this.limitTimeLabelActionScaleBig(true);
							this.labelActionFlag = true;
						}
					}
					else
					{
						if (minutes < 10)
						{
							this.curString.Append("0");
							this.curString.Append(minutes);
						}
						else
						{
							this.curString.Append(minutes);
						}
						this.curString.Append(":");
						if (seconds < 10)
						{
							this.curString.Append("0");
							this.curString.Append(seconds);
						}
						else
						{
							this.curString.Append(seconds);
						}
						base.SetLabel(this.timerLabel, this.curString.ToString());
					}
				}
				else
				{
					if (minutes < 10)
					{
						this.curString.Append("0");
						this.curString.Append(minutes);
					}
					else
					{
						this.curString.Append(minutes);
					}
					this.curString.Append(":");
					if (seconds < 10)
					{
						this.curString.Append("0");
						this.curString.Append(seconds);
					}
					else
					{
						this.curString.Append(seconds);
					}
					base.SetLabel(this.timerLabel, this.curString.ToString());
				}
			}
			else if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
			{
				// When time runs out, LevelLimitOver is posted while the level state is not yet
				// Level_TimeOver and m_timeType is 0, and the label scale action is switched off.
				if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_TimeOver && this.m_timeType == 0)
				{
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.LevelLimitOver, null, null);
					this.limitTimeLabelActionScaleBig(false);
				}
			}
			else
			{
				SetActive(base.GetTrans("timer"), false);
			}
		}
	}
}
