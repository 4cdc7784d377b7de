/*
 * Shows the level-up popup. On open it reads the previous level from UITempDataPool and the
 * current level from CAccMgr, and fills before/after labels for level, physical power and the
 * physical-power cap. It then stores the raised cap and queues unlock popups for a newly reached
 * skill or a newly opened function. Last, it posts refresh and level-up events and the guide
 * trigger. The m_lastShowLv guard stops it opening twice for one level.
 */
using System;
using UnityEngine;
using zenrelin;

public class HandlePlayerLvUpWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		if (open) {
			// An open request runs only when the level has risen past the last shown level;
			// otherwise it returns before the camera or base setup is touched.
			if (CAccMgr.Instance.Level > CAccMgr.Instance.m_lastShowLv) {
				CAccMgr.Instance.m_lastShowLv = CAccMgr.Instance.Level;
			} else {
				return;
			}
		}		
		
		InitCamera(open, true, true, false);
		
		base.InitWindow(open, state);
		
		if (open) {
			InitWindowDetail();
		} else {
			base.InitWindow(open, state);
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{		
		if (!CheckBtnCanClick(gb)) {
			return;
		}

		base.HandleWidgetClick(gb);
		
		switch(gb.name) {
			case "closeBtn":
			case "Btn":
				InitWindow(false, 0);
				
				// Both buttons close the window, and only at level 2 is PlayerLevelUpFinish also
				// posted.
				if (CAccMgr.Instance.Level == 2) {
					EventSys.Instance.AddEvent(EEventType.PlayerLevelUpFinish, null);
				}
				break;
		}
	}
	
	void InitWindowDetail()
	{
		//获取当前的等级和上一级的等级

		int preLv = (int)UITempDataPool.GetData(EnumUITempData.ETD_CPlayerPreLv);
		
		//等级上升
		
		InitLabel(GetTrans("item1"), preLv, CAccMgr.Instance.Level);
		CheckPopSkillUnlockWindow(preLv, CAccMgr.Instance.Level);

		
		//体力上升
		
		//当前体力
		int curPhyNum = PhysicalPower.CreateInstance().getPhysical();
		//可获得体力
		int addPhyNum = PhysicalPower.CreateInstance().GetAddPower(preLv, CAccMgr.Instance.Level);
		//升级前体力数
		InitLabel(GetTrans("item2"), curPhyNum - addPhyNum, curPhyNum);
		
		
		//体力上限上升
		//升级前上限

		int preMaxPhyNum = PhysicalPower.CreateInstance().getMaxPhysicalNum();
		//升级后上限
		int currMaxPhyNum = preMaxPhyNum + (CAccMgr.Instance.Level - preLv);
		// The cap grows by one per level gained, e.g. preLv 3, Level 5 and cap 50 give 50 → 52.
		InitLabel(GetTrans("item3"), preMaxPhyNum, currMaxPhyNum);
		
		SetLabel(GetTrans(GetTrans("present_lv"), "lv"), CAccMgr.Instance.Level);

		// The new cap is written back after item3 has read the old one; reversing these would show
		// the raised value as "pre".
		PhysicalPower.CreateInstance().UpdateMaxPhysical(currMaxPhyNum);
		
		//检查是否有新功能开启

		CheckNewFunction();
		
		//更新数据

		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_RefreshMainWindow, null);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
		
		//抛出等级变化事件
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_PlayerLvUp, preLv, CAccMgr.Instance.Level);

		TaskSys.Instance.SetActivityNeedRequest(true);		

		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.PlayerLevelUp)) {
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.PlayerLevelUp, CAccMgr.Instance.Level.ToString());
		}
	}
	
	void CheckNewFunction()
	{
		ResOpenNewFunctionAdvance tmpNewFunc = OpenFunctionAdvanceSys.Instance.CheckHasNewFunctionOpen();
		
		if (tmpNewFunc == null) {
			return;	
		}

		// A function with an empty destination gets no unlock popup.
		if (tmpNewFunc.destination.Equals("")) {	//其实这里不会触发
			return;	
		}		
		PopupWindowManager.getinstance().Unlock();
		PopupItem item = new PopupItem();
		item.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
		item.p1 = 2;
		item.p2 = tmpNewFunc.ID;
		PopupWindowManager.getinstance().PushWindow(item);
	}
	
	/// <summary>
	/// 初始化升级中的某个label
	/// </summary>
	/// <param name="trans">包含升级前后label的节点</param>
	/// <param name="pre">升级前的数值</param>
	/// <param name="now">升级后的数值</param>
	void InitLabel(Transform trans, int pre, int now)
	{
		// Negative values show as 0, e.g. current power 3 with 5 gained would give a "pre" of -2.
		SetLabel(GetTrans(trans, "pre"),  Mathf.Max(pre, 0));
		SetLabel(GetTrans(trans, "now"), Mathf.Max(now, 0));
	}

	private void CheckPopSkillUnlockWindow(int pre_lv, int curr_lv) {
		if (PSkillSys.Instance == null) {
			return;	
		}
		bool has_skill_unlock = false;
		// If entry 3 of skill_unlock_level is -1, no skill popup is checked at all.
		if (PSkillSys.Instance.skill_unlock_level[3] == -1)
			return;
		int skill_index = -1;
		// A skill unlocks when its level lies in (pre_lv, curr_lv]; if several do, the last index
		// wins, so only one popup is pushed.
		for (int i = 0; i < 6; i++) {
			if (pre_lv < PSkillSys.Instance.skill_unlock_level[i] && curr_lv >= PSkillSys.Instance.skill_unlock_level[i]) {
				has_skill_unlock = true;
				skill_index = i;
			}
		}
		if (has_skill_unlock) {
			var res = GameRoot.GetGameSystem<ResourceSys>();
			var newPSkill = res.GetEntryFromMap("weapon_key_map", EquipSys.Instance.GetMainWeaponSet(), PSkillSys.index_to_key[skill_index]) as ResCombo;
			if (newPSkill == null) {
				CDebug.LogError($"[PLAYER LV UP WINDOW] can't find line with (needweapon, key)(1, {PSkillSys.index_to_key[skill_index]}) in combo.xls!!!");
				return;
			}
			PopupItem item = new PopupItem();
			item.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
			item.p1 = 0;
			item.p2 = -newPSkill.SkillID;
			PopupWindowManager.getinstance().Unlock();
			PopupWindowManager.getinstance().PushWindow(item);
			if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtaicSkill)) {
				NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtaicSkill, newPSkill.SkillID.ToString());
			}
		}
	}
}
