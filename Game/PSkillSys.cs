/*
 * Keeps the player's per-weapon skill trees, the shared QTE and dodge skills and the skill-point
 * balance in step with server messages and the resource tables. InitPSkill builds lookup maps over
 * the combo table and reads the unlock levels once. It then calls InitSkillWithSkillList for each
 * weapon; that method picks a combo per key and passes it to AddSkill, which stores a new PSkill
 * in a PSkillTree slot. RefreshData then recomputes each tree's spent points and buff tier.
 * SetPoint sets the skill-point balance, which then grows locally on a timer up to the VIP cap.
 * Level-up and advancement checks compare money, points and table rows to decide when upgrades are
 * possible and when red dots show.
 */
using System;
using System.Collections.Generic;
using tortador;
using ProtoBuf;
using zenrelin;
using UnityEngine;
using System.Collections;

public class PSkillSys : ISystem
{
	/// <summary>
	/// Slot indexes into index_to_key. Slots 0 to 5 live in each PSkillTree, while QTE and dodge (6
	/// and 7) are held once in m_qteSkill and m_dodgeSkill.
	/// </summary>
	public static int PEERLESS_INDEX = 4;
	public static int PASSIVE_INDEX = 5;
	public static int QTE_INDEX = 6;
	public static int DODGE_INDEX = 7;
	/// <summary>
	/// Maps a slot index to its key string. KeyToIndex searches only the first six entries, so the
	/// QTE and dodge keys map to -1 there and must be handled before any tree slot is indexed.
	/// </summary>
	public static string[] index_to_key = { "X", "1", "2", "3", "6", "7", "8", "5" };
	/// <summary>
	/// Player level needed to unlock each of the six tree slots. It starts at int.MaxValue so that
	/// any nonzero table value lowers it; a slot the table never lists stays locked.
	/// </summary>
	public int[] skill_unlock_level = { int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue};
	/// <summary>
	/// Holds a table row ID, not a level, once GetUnlockLevel has run; it stays -1 until then, and
	/// PSkill uses it to stop pricing upgrades.
	/// </summary>
	public int skill_max_level = -1;
	/// <summary>
	/// Player level thresholds: [0] for QTE and [1] for dodge. AddSkill compares against them to
	/// store those skills at level 1 or 0.
	/// </summary>
	public int[] qte_dodge_unlock_lv = new int [2];

	/// <summary>
	/// Set in Init; many methods and the nested classes reach the system through it, so nothing may
	/// run before Init.
	/// </summary>
	public static PSkillSys Instance = null;
	public int m_remainSkillPoint = 0;
	/// <summary>
	/// Absolute time of the next free point: the server's seconds-to-next plus the current time,
	/// pushed forward 180 for each point added locally.
	/// </summary>
	public long m_addPointTime = 0;
	/// <summary>
	/// Daily purchase count, taken from the first skill message and cleared by the 5 AM reset
	/// event.
	/// </summary>
	public int m_buyTimes = 0;
	/// <summary>
	/// Once-only guard: unlock levels come from static tables, so Reset leaves this and
	/// skill_unlock_level untouched.
	/// </summary>
	bool is_get_unlock_level = false;
	public List<PSkillTree> m_weaponList = new List<PSkillTree>();
	public PPSkill m_qteSkill = new PPSkill();
	public PPSkill m_dodgeSkill = new PPSkill();
	public PSkillTree m_currentTree = null;

	/// <summary>
	/// Set by AddSkill when a slot is filled for the first time or goes from level 0 upward.
	/// InitPSkill clears it before syncing and then refreshes CComboMgr only if it was set.
	/// </summary>
	bool m_initOrHasUnlockedSkill = false;


	/// <summary>
	/// Generation counter for the point timer. Each SetPoint bumps it, so any timer scheduled
	/// earlier sees a stale seq and does nothing.
	/// </summary>
	int m_SPReq = 0;
	/// <summary>
	/// Makes only the first InitSkillWithSkillList call after InitPSkill process the QTE and dodge
	/// slots; later weapons skip indexes 6 and 7.
	/// </summary>
	bool is_parryDodgeInit = false;



	public override void Init()
	{
		Instance = GameRoot.GetGameSystem<PSkillSys>();

		base.Init();

		// The 5 AM daily reset only clears the buy count; points and trees are left as they are.
		EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventid, p1, p2) => { this.Reset5AM(); });
	}

	public override void Reset()
	{
		base.Reset();

		// Clears per-player state only; the table-derived unlock levels and skill_max_level
		// survive a reset.
		m_weaponList.Clear();
		m_qteSkill = new PPSkill();
		m_dodgeSkill = new PPSkill();

		m_remainSkillPoint = 0;
		m_addPointTime = 0;
		m_buyTimes = 0;
		m_currentTree = null;
		m_initOrHasUnlockedSkill = false;
	}

	void Reset5AM()
	{
		m_buyTimes = 0;
	}

	public override void SysUpdate()
	{
		base.SysUpdate();
	}

	public override void Release()
	{
		base.Release();
	}

	// 技能页上方的技能树按钮按照拥有度排序
	public void SortSkillTreeList()
	{
		/// 排序策略：已解锁\未解锁兵器比较
		/// 在两大分类中再依照兵器ID确定先后
		m_weaponList.Sort((x, y) =>
		{
			// Unlocked weapons score 4 and the smaller id scores 1, so ownership always outweighs
			// id. Example: x unlocked with id 9 and y locked with id 2 gives 4 against 1, so the
			// result is -3 and x sorts first; with both unlocked and x.id < y.id it is 5 against
			// 4, so x still comes first.
			int x_score = 0;
			int y_score = 0;

			if (EquipSys.Instance.CheckHasUnlockWeapon(x.m_id))
				x_score += 4;

			if (EquipSys.Instance.CheckHasUnlockWeapon(y.m_id))
				y_score += 4;

			if (x.m_id < y.m_id)
				x_score++;
			else
				y_score++;

			int result = y_score - x_score;
			return result;
		});
	}

	/// <summary>
	/// Routes one skill into its slot. The weapon comes from the skill's combo row, and an unknown
	/// skill id returns without changes.
	/// </summary>
	void AddSkill(List<PSkillTree> skill_tree, int skill_id, int skill_level, int adv_level, string key)
	{
		bool is_weaponfind = false;
		var gameSys = ResourceSys.Instance;
		ResCombo combo = gameSys.GetEntryFromMap("skill_weapon_map", skill_id) as ResCombo;
		if (combo == null)
			return;

		int weapon_id = combo.NeedWeapon;
		int index = KeyToIndex(key);

		// QTE and dodge go into the shared holders, not into a tree. The level passed in is
		// ignored: they become level 1 when the player reaches the threshold and level 0
		// otherwise, and their index is fixed at 6 or 7.
		if (key == index_to_key[6])
		{
			if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[0])
				m_qteSkill.data = new PSkill(skill_id, 1, 6);
			else
				m_qteSkill.data = new PSkill(skill_id, 0, 6);
			return;
		}
		else if (key == index_to_key[7])
		{
			if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[1])
				m_dodgeSkill.data = new PSkill(skill_id, 1, 7);
			else
				m_dodgeSkill.data = new PSkill(skill_id, 0, 7);
			return;
		}

		// Every tree with this weapon id is overwritten. A slot that was empty or at level 0 or
		// below marks the skill as newly unlocked.
		foreach (PSkillTree tt in skill_tree)
		{
			if (tt.m_id == weapon_id)
			{
				if (tt.m_skillList[index].data == null || (tt.m_skillList[index].data != null && tt.m_skillList[index].data.m_level <= 0))
					m_initOrHasUnlockedSkill = true;
				tt.m_skillList[index].data = new PSkill(skill_id, skill_level, index, adv_level);
				is_weaponfind = true;
			}
		}
		
		if (!is_weaponfind)
		{
			// The new tree is added only if its weapon series row exists, but the unlock flag is
			// set either way.
			PSkillTree new_tree = new PSkillTree(weapon_id);
			if (new_tree.m_available == true)
			{
				new_tree.m_skillList[index].data = new PSkill(skill_id, skill_level, index, adv_level);
				skill_tree.Add(new_tree);
			}
			m_initOrHasUnlockedSkill = true;
		}
	}

	public void RefreshData(List<PSkillTree> skill_tree)
	{
		foreach (PSkillTree t in skill_tree)
			t.UpdateData();
	}

	public PSkillTree GetPSkillTreeByID(int id)
	{
		foreach (PSkillTree pt in m_weaponList)
			if (pt.m_id == id)
				return pt;
		return null;
	}

	/// <summary>
	/// For each slot, the unlock level is the smallest nonzero requirement across all rows.
	/// skill_max_level becomes the ID of the row holding the largest requirement seen; on a tie the
	/// later row in iteration order wins, because of &gt;=.
	/// </summary>
	void GetUnlockLevel()
	{
		if (is_get_unlock_level == false)
			is_get_unlock_level = true;
		else
			return;

		// 各技能解锁所需等级
		var gameSys = ResourceSys.Instance;
		var skill_level_map = gameSys.GetTable<ResPlayerSkillLevelUpList>();
		int max_level = 0;
		foreach (KeyValuePair<object, IExtensible> kvp in skill_level_map)
		{
			PlayerSkillLevelUp tbl = (PlayerSkillLevelUp)kvp.Value;
			for (int i = 0; i < 6; i++)
			{
				if (skill_unlock_level[i] > tbl.skill[i].level && tbl.skill[i].level != 0)
					skill_unlock_level[i] = tbl.skill[i].level;

				// 取最大级数的技能解锁等级
				if (tbl.skill[i].level >= max_level)
				{
					max_level = tbl.skill[i].level;
					skill_max_level = tbl.ID;
				}
			}
		}
	}

	public void SetPoint(SCSkillUpdataUIRsp body)
	{
		m_remainSkillPoint = body.skillpoint;
		// Stores an absolute deadline so the UI can count down to the next point.
		m_addPointTime = body.nextaddsecs + TimerSys.Instance.GetCurrentDateTime();
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, m_remainSkillPoint);

		// Bumping the generation before rescheduling cancels the previous chain of timers.
		m_SPReq += 1;
		UpdateSkillPointsBg();
	}

	/// <summary>
	/// Grants a point locally every 180 while below the current VIP cap, rescheduling itself after
	/// each grant. Example: cap 10 and 8 points gives 9 after one interval, 10 after two, and the
	/// chain then stops.
	/// </summary>
	void UpdateSkillPointsBg()
	{
		if (m_remainSkillPoint >= VipSys.Instance.GetCurrentVip().skillpoints)
			return;

		// Captured so the callback can tell whether SetPoint has run again since it was scheduled.
		int seq = this.m_SPReq;
		TimerSys.Instance.AddTimerEventByLeftTime(
			() =>
			{
				CDebug.LogError(" seq == " + seq + "  m_seq == " + m_SPReq);
				if (seq == this.m_SPReq)
				{
					// The cap is checked again when the timer fires, since points or VIP level may
					// have changed during the wait.
					if (m_remainSkillPoint >= VipSys.Instance.GetCurrentVip().skillpoints)
						return;

					Instance.m_remainSkillPoint += 1;
					Instance.m_addPointTime += 180;
					GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_OnSkillPointChange, Instance.m_remainSkillPoint);

					this.UpdateSkillPointsBg();
				}
			}
			, 180);
	}

	public void CbkInitPSkill(SCPackage msg)
	{
		// Starts the coroutine by name; it calls InitPSkill as a non-first message, so the package
		// must carry skillnewRsp.
		this.StartCoroutine("DelayInitPSkill", msg);
	}

	IEnumerator DelayInitPSkill(object msg)
	{
        // 等UI初始化    
        yield return new WaitForSeconds(2.0f);
		InitPSkill(msg as SCPackage, false);
	}

	public void InitSkillPoint(SCPackage msg)
	{
		if (msg.body == null || msg.body.SkillUpdataUIRsp == null)
		{
			Debug.LogError("CS_LOGIC_CMD_SKILL_UPDATAUI receive null");
			return;
		}

		// Reply handler for SendGetSkillpointMsg: it resets the balance and timer, then asks the
		// second skill window to redraw.
		this.SetPoint(msg.body.SkillUpdataUIRsp);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSecondSkillWindow);
	}

	public void SendGetSkillpointMsg()
	{
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_SKILL_UPDATAUI, null, this.InitSkillPoint);
	}

	/// <summary>
	/// is_first picks the full skill list and buy count (SkillDataRsp), or else only the newly
	/// added skills (skillnewRsp). Either way the existing trees are updated in place.
	/// </summary>
	public void InitPSkill(SCPackage msg, bool is_first)
	{
		if (msg == null || msg.body == null || (is_first && msg.body.SkillDataRsp == null) || (!is_first && msg.body.skillnewRsp == null))
		{
			Debug.LogError("InitPSkill msg or something in msg is null!!!");
			return;
		}

		List<SkillInfo> real_list = null;
		if (is_first)
		{
			m_buyTimes = (int)msg.body.SkillDataRsp.point_buycount;
			real_list = msg.body.SkillDataRsp.skill_data_Rsp;
		}
		else
		{
			real_list = msg.body.skillnewRsp.new_skill_Rsp;
		}

		if (real_list == null)
		{
			Debug.LogError("InitPSkill real_list is null!!!");
			return;
		}

		ResourceSys rs = ResourceSys.Instance;
		// The three combo maps must exist before any lookup below: by skill, by weapon and key,
		// and by weapon alone.
		rs.GenMap<ResComBoList>("skill_weapon_map", "SkillID");
		rs.GenMap<ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
		rs.GenMap<ResComBoList>("weapon_map", "NeedWeapon");
		rs.GetTable<ResComBoList>();
		
		var list = rs.GetKeysFromMap("weapon_map");

		// Must run before any PSkill is built, because the PSkill constructor reads
		// skill_max_level and skill_unlock_level.
		GetUnlockLevel();

		// Clearing this lets the first weapon's pass handle QTE and dodge again.
		is_parryDodgeInit = false;
		m_initOrHasUnlockedSkill = false;

		foreach (var i in list)
		{
			int wp = (int)i; ;
			InitSkillWithSkillList(m_weaponList, real_list, wp);
		}
		RefreshData(m_weaponList);

		// Only when a slot was first filled or newly unlocked is the combo data rebuilt.
		if (m_initOrHasUnlockedSkill)
			CComboMgr.RefreshData(null);
	}

	/// <summary>
	/// Builds a standalone tree for one weapon. It uses the lowest skill id per main key, levels
	/// from a fixed row of the level-up table, and advancement 3 in cutscenes; QTE and dodge are
	/// skipped.
	/// </summary>
	public List<PSkillTree> GenTutorialSkills(int weapon)
	{
		List<object> val = new List<object>();
		var rs = GameRoot.GetGameSystem<ResourceSys>();
		List<SkillInfo> skillinfo = new List<SkillInfo>();
		PlayerSkillLevelUp u;
		ResCombo combo = null;
		int skill_id = 0;

		rs.GenMap<ResComBoList>("skill_weapon_map", "SkillID");
		rs.GenMap<ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
		rs.GenMap<ResComBoList>("weapon_map", "NeedWeapon");
		rs.GetTable<ResComBoList>();

		for (int i = 0; i < 6; ++i)
		{
			val = rs.GetListFromMap("weapon_key_map", weapon, index_to_key[i]);
			if (val != null)
            {
                skill_id = 0;
                foreach (var ii in val)
                {
					combo = rs.GetEntry<ResComBoList>((ResComboID)ii) as ResCombo;
					if (combo.SkillID < skill_id || skill_id == 0)
						skill_id = combo.SkillID;
				}

				if (skill_id != 0)
				{
					SkillInfo info = new SkillInfo();
					// The slot's player-level requirement from this row is used as the skill
					// level.
					u = rs.GetEntry<ResPlayerSkillLevelUpList>(60) as PlayerSkillLevelUp;
					info.id = skill_id;
					info.lev = u.skill[i].level;
					if (GameState.GetGameType() == GameType.TYPE_CutScene)
						info.adv = 3;
					skillinfo.Add(info);
				}
			}
		}

		List<PSkillTree> tree = new List<PSkillTree>();
		// Since the tree is a fresh list and not m_weaponList, only skills present in skillinfo
		// are added.
		InitSkillWithSkillList(tree, skillinfo, weapon, true);
		return tree;
	}

	/// <summary>
	/// 同步SkillInfo信息
	/// </summary>
	/// <param name="skill_tree"></param>
	/// <param name="skill_list"></param>
	/// <param name="weapon"></param>
	/// <param name="is_skip_parrydodge"></param>
	public void InitSkillWithSkillList(List<PSkillTree> skill_tree, List<SkillInfo> skill_list, int weapon, bool is_skip_parrydodge = false, int level = -1)
	{
		// For each of the eight keys this picks the lowest skill id in the weapon's combo list, or
		// the first one found in skill_list. QTE looks in the list for weapon 0. Only when the
		// owned list m_weaponList is used are skills missing from both still added, at level 0.
		for (int idx = 0; idx < 8; ++idx)
		{
			// QTE and dodge are handled once per InitPSkill, or never when skipped.
			if (idx > 5 && (is_parryDodgeInit || is_skip_parrydodge))
				continue;

			int skill_level = 0;
			int skill_adv = 0;
			int find_skill_id = 0;
			List<object> val = new List<object>();
			var rs = ResourceSys.Instance;

			ResCombo combo = null;
			bool isfound = false;
            // The QTE key is looked up under weapon 0, so the QTE combo is shared by all weapons.
            val = rs.GetListFromMap("weapon_key_map", idx == 6 ? 0 : weapon, index_to_key[idx]);
            if (val != null)
            {
                foreach (var ii in val)
                {
                    ResComboID ci = (ResComboID)ii;
                    ResCombo comboEntry = rs.GetEntry<ResComBoList>(ci) as ResCombo;
                    if (comboEntry.SkillID < find_skill_id || find_skill_id == 0)
                    {
                        find_skill_id = comboEntry.SkillID;
                        combo = comboEntry;
                        // For QTE and dodge the first listed entry is always taken and the loop
                        // breaks before skill_list is checked. They therefore reach AddSkill as
                        // not found at level 0, which is only allowed for m_weaponList.
                        if (idx >= 6)   // 同一武器的属性技能要求相同
                            break;
                    }

                    if (skill_list == null || skill_list.Count <= 0) /// 离线时的新手教学的兵器动态展示
                    {
                        combo = comboEntry;
                        skill_level = 1;
                        skill_adv = 0;
                        isfound = true;
                        break;
                    }
                    else
                        foreach (SkillInfo s in skill_list)
                        {
                            if (s.id == comboEntry.SkillID)
                            {
                                combo = comboEntry;
                                skill_level = s.lev;
                                skill_adv = s.adv;
                                isfound = true;
                                break;
                            }
                        }

                    if (isfound == true)
                        break;
                }

                // Placeholders at level 0 are added only to the owned list, and only where no tree
                // or no slot data exists yet, so synced levels are never reset. combo is then the
                // lowest-id entry seen.
                PSkillTree owned = skill_tree == m_weaponList ? GetPSkillTreeByID(weapon) : null;
                if (isfound || (skill_tree == m_weaponList && (idx >= 6 || owned == null || owned.m_skillList[idx].data == null)))
                {
					// When an enemy level is given, all trees have their points and buffs
					// recomputed against it before each add.
					if (level != -1)
						for (int i = 0; i < skill_tree.Count; i++)
							skill_tree[i].UpdateEnmyData(level);
					AddSkill(skill_tree, combo.SkillID, skill_level, skill_adv, index_to_key[idx]);
				}
			}
		}
		// Set even when is_skip_parrydodge is true, which also suppresses QTE and dodge for later
		// calls until InitPSkill clears it.
		is_parryDodgeInit = true;
	}

	int KeyToIndex(string key)
	{
		for (int i = 0; i < 6; i++)
			if (key == index_to_key[i])
				return i;
		return -1;
	}

	/// <summary>
	/// Slot holder: trees keep the same PPSkill objects and only swap the PSkill inside when a
	/// skill changes.
	/// </summary>
	public class PPSkill
	{
		private PSkill _data;
		public PSkill data
		{
			get { return _data; }
			set { _data = value; }
		}
	}

	/// <summary>
	/// Needs m_currentTree to be set. The PSkill is rebuilt, not edited, so the next-level cost is
	/// recomputed; the point balance is then fetched again from the server.
	/// </summary>
	public void SkillLevelUp(SCLevupSkillRsp body)
	{
		foreach (PPSkill s in m_currentTree.m_skillList)
		{
			if (s.data != null && s.data.m_id == body.id)
			{
				s.data = new PSkill(s.data.m_id, body.lev, s.data.m_index, s.data.m_adv);
				SendGetSkillpointMsg();
				m_currentTree.UpdateData();
			}
		}
	}

	/// <summary>
	/// Same flow as SkillLevelUp, but keeps the level and replaces the advancement count with the
	/// server's value.
	/// </summary>
	public void SkillAdvUp(int id, SCAdvSkillRsp body)
	{
		foreach (PPSkill s in m_currentTree.m_skillList)
		{
			if (s.data != null && s.data.m_id == id)
			{
				s.data = new PSkill(s.data.m_id, s.data.m_level, s.data.m_index, body.lev);
				SendGetSkillpointMsg();
				m_currentTree.UpdateData();
			}
		}
	}

	public PSkill GetSkillById(int id)
	{
		foreach (PPSkill s in m_currentTree.m_skillList)
			if (s.data != null && s.data.m_id == id)
				return s.data;
		return null;
	}

	/// <summary>
	/// Searches the tree of the current main weapon set, not the tree of the skill's own weapon. If
	/// the id is not there, it falls back to the slot with the same weapon and key from the combo
	/// table, returning 0 with a log when neither is found.
	/// </summary>
	public int GetSkillLvById(List<PSkillTree> skill_tree_list, int id)
	{
		int curWeapId = EquipSys.Instance.GetCurMainWeaponSet();

		PSkillTree playerSet = null;
		foreach (var pw in skill_tree_list)
			if (pw.m_id == curWeapId)
				playerSet = pw;

		if (playerSet == null)
		{
			CDebug.LogError("[SKILL SYS] can't get skill tree by weapon id " + id);
			return 0;
		}

		foreach (var ps in playerSet.m_skillList)
			if (ps.data != null && ps.data.m_id == id)
				return ps.data.m_level;
		var rs = GameRoot.GetGameSystem<ResourceSys>();

		ResCombo rr = rs.GetEntryFromMap("skill_weapon_map", id) as ResCombo;
		if (rr == null)
		{
			CDebug.LogError("[SKILL SYS] can't get skill by id " + id);
			return 0;
		}
		PSkill sp = GetSkillByWeaponAndKey(skill_tree_list, rr.NeedWeapon, rr.Key);
		if (sp == null)
		{
			CDebug.LogError(string.Format("[SKILL SYS] can't get skill by weapon {0} and key{1} ", rr.NeedWeapon, rr.Key));
			return 0;
		}
		return sp.m_level;
	}

	public PSkill GetSkillByWeaponAndKey(List<PSkillTree> skill_tree_list, int weapon, string key)
	{
		foreach (var w in skill_tree_list)
		{
			if (w.m_id == weapon)
			{
				foreach (var s in w.m_skillList)
				{
					// Skips empty slots and keeps searching the rest of the tree.
					if (s.data == null)
						continue;
					if (s.data.m_key == key)
						return s.data;
				}
			}
		}
		return null;
	}

	public int GetWeaponLevelById(List<PSkillTree> skill_tree_list, int id)
	{
		foreach (var w in skill_tree_list)
			if (w.m_id == id)
				return w.m_level;
		return 0;
	}

	public bool IsPeerlessUnlocked(int player_level)
	{
		return player_level >= skill_unlock_level[PEERLESS_INDEX];
	}

	public bool IsSkillLevelMaxed(PSkill skill)
	{
		// QTE and dodge are never considered maxed.
		if (skill.m_index >= QTE_INDEX)
			return false;

		// Compares against the row ID stored in skill_max_level by GetUnlockLevel.
		return skill.m_level >= Instance.skill_max_level;
	}

	public bool IsLvlupble(PSkill skill)
	{
		if (skill == null || skill.m_index >= QTE_INDEX)
		{
			return false;
		}
		if (IsSkillLevelMaxed(skill))
		{
			return false;
		}
		
		int money = PackSys.CreateInstance().GetMoney();
		// The next level may not pass the account level, and the account must have reached the
		// slot's unlock level.
		if (skill.m_level + 1 > CAccMgr.Instance.Level || CAccMgr.Instance.Level < Instance.skill_unlock_level[skill.m_index])
		{
			return false;
		}
		
		if (money >= skill.m_cost.money && m_remainSkillPoint >= skill.m_cost.point)
		{
			return true;
		}
		return false;
	}

	//主技能树上角色的主武器是否有技能可升级 
	public bool IsMainWeaponHasSkillCanLvUp()
	{
		EquipData weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
		if (weapon == null)
			return false;
		// Defaults to the first tree when no tree matches; with several matches, the last one
		// wins.
		int index = 0;
		for (int i = 0; i < m_weaponList.Count; i++)
		{
			if (weapon.m_tableData.set == m_weaponList[i].m_id)
			{
				index = i;
			}
		}
		for (int i = 0; i < m_weaponList[index].m_skillList.Length; i++)
		{
			if (m_weaponList[index].IsLvlupble(i))
			{
				return true;
			}
		}
		return false;
	}


	//某个兵器的技能是否可以升级
	public bool IsWeaponHasSkillCanLvUp(PSkillTree tree)
	{
		bool isHasEquip = EquipSys.Instance.CheckHasUnlockWeapon(tree.m_id);

		if (!isHasEquip) return false;
		for (int i = 0; i < tree.m_skillList.Length; i++)
		{
			if (tree.IsLvlupble(i))
			{
				return true;
			}
		}
		return false;
	}

	//某个兵器的技能是否可以突破
	public bool IsWeaponHasSkillCanAdvUp(PSkillTree tree)
	{
		if (tree == null)
		{
			return false;
		}
		for (int i = 0; i < tree.m_skillList.Length; i++)
		{
			if (tree.isSkillCanAdvUp(i))
			{
				return true;
			}
		}
		return false;
	}


	//主武器或副武器的技能可升级或可突破时显示红点
	public bool shouldShowMainCitySkillRedPoint()
	{

		EquipData curMainEquip = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
		EquipData curSecondaryEquip = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
		bool mainEquipAvailable = EquipSys.CheckEquipAvailable(curMainEquip);
		bool secondaryEquipAvailable = EquipSys.CheckEquipAvailable(curSecondaryEquip);

		for (int i = 0; i < m_weaponList.Count; i++)
		{
			//主武器可升级或可突破，就显示红点
			if (mainEquipAvailable && curMainEquip.m_tableData.set == m_weaponList[i].m_id && (IsWeaponHasSkillCanLvUp(m_weaponList[i]) || IsWeaponHasSkillCanAdvUp(m_weaponList[i])))
			{
				return true;
			}

			//副武器可升级或可突破，就显示红点
			if (secondaryEquipAvailable && curSecondaryEquip.m_tableData.set == m_weaponList[i].m_id && (IsWeaponHasSkillCanLvUp(m_weaponList[i]) || IsWeaponHasSkillCanAdvUp(m_weaponList[i])))
			{
				return true;
			}
		}


		return false;
	}

	public int GetMaxLevelByPlayerLevel(int skillLevel, int skillIndex)
	{
		// Returns 0 for a locked slot or an unlearned skill.
		if (CAccMgr.Instance.Level < Instance.skill_unlock_level[skillIndex] || skillLevel <= 0)
			return 0;

		var rs = GameRoot.GetGameSystem<ResourceSys>();
		int maxLevel = int.MaxValue;
		// Scans rows skillLevel+1 up to skill_max_level+1 and keeps the last one whose slot
		// requirement the player meets. Example: skillLevel 3 and skill_max_level 5, with rows 4
		// and 5 met but not row 6, gives 5.
		for (int i = skillLevel; i <= skill_max_level; i++)
        {
			PlayerSkillLevelUp playerSkill = rs.GetEntry<ResPlayerSkillLevelUpList>(i + 1) as PlayerSkillLevelUp;

			// 技能升级 人物等级如果足够
			if (playerSkill != null && CPlayer.GetSelf().m_level >= playerSkill.skill[skillIndex].level)
				maxLevel = i + 1;
        }

		// Also catches the case where no row was met: maxLevel is still int.MaxValue, so the
		// current level is returned.
		if (maxLevel > skill_max_level)
        {
			maxLevel = skillLevel;
			CDebug.LogError("skill level error，over the limit level");
        }

        return maxLevel;
    }

	public int GetNeedPlayerLvBySkillLv(int skillLv, int skillIndex)
    {
        var rs = GameRoot.GetGameSystem<ResourceSys>();
        PlayerSkillLevelUp playerSkill = rs.GetEntry<ResPlayerSkillLevelUpList>(skillLv) as PlayerSkillLevelUp;
        return playerSkill.skill[skillIndex].level;
    }

    /// <summary>
    /// Counts unlocked weapons shown at the player's level whose six slots all have an advancement
    /// of at least adv.
    /// </summary>
    public int CheckWeaponAdvCount(int adv)
    {
		int weaponSum = 0;
		for (int i = 0; i < Instance.m_weaponList.Count; i++)
		{
			PSkillTree weapon = Instance.m_weaponList[i];
			if (EquipSys.Instance.CheckHasUnlockWeapon(weapon.m_id) && CPlayer.GetSelf().m_level >= weapon.m_displayLevel)
			{
				bool isFirstSkillTwo = true;
				for (int skillIndex = 0; skillIndex < weapon.m_skillList.Length; skillIndex++)
				{
					PSkillSys.PPSkill skill = weapon.m_skillList[skillIndex];
					if (skill.data.m_adv < adv)
					{
						isFirstSkillTwo = false;
						break;
					}
				}
				if (isFirstSkillTwo)
				{
					weaponSum++;
				}
			}
		}
		return weaponSum;
	}

	public bool CheckWeaponAdvCondition(int weaponNum, int adv)
	{
		// True when at least weaponNum weapons meet the advancement level.
		return weaponNum <= CheckWeaponAdvCount(adv);
	}

    public class PSkillTree
    {
		public int m_id;
		public int m_totalPoint;
		/// <summary>
		/// Weapon tier derived by SetBuffID from the point thresholds reached.
		/// </summary>
		private EvalueInit _m_level = new EvalueInit(0);
		public int m_level
		{
			get { return _m_level.m_value; }
			set { _m_level.m_value = value; }
		}
		public int m_buffId = -1;
		public int m_ownPointOfNextBuff = -1;
		public int m_needPointOfNextBuff = -1;
		/// <summary>
		/// Default until the constructor reads the series row; CheckWeaponAdvCount compares it with
		/// the player level.
		/// </summary>
		public int m_displayLevel = 999;
		public string m_name;
		public string m_nameIcon;
		public string m_weaponIcon;
		public string m_attackType;
		public string m_hardness;
		public bool m_available;
		public PPSkill[] m_skillList = new PPSkill[6];

		/// <summary>
		/// If the weapon series row is missing, m_available stays false and the slot holders are
		/// never created, so AddSkill must not use such a tree.
		/// </summary>
		public PSkillTree(int id)
		{
			var rs = ResourceSys.Instance;
			ResWeaponSeries ws = rs.GetEntry<ResWeaponSeriesList>(id) as ResWeaponSeries;
			var playerInfo = EquipSys.Instance.CheckHasUnlockWeapon(id);
			if (ws == null)
			{
				return;
			}
			m_available = true;
			m_id = id;
			m_displayLevel = ws.DisplayLevel;
			m_name = ws.WeaponName;
			m_nameIcon = ws.skill_tittle;
			m_weaponIcon = ws.skill_icon;
			m_attackType = ws.text1;
			m_hardness = ws.text2;
			for (int i = 0; i < 6; i++)
			{
				m_skillList[i] = new PPSkill();
			}
        }


        public void UpdateData()
        {
            SetTotalPoint();
            SetBuffID();
        }

        /// <summary>
        /// Like UpdateData, but slots are unlocked by the given level instead of the player's own.
        /// </summary>
        public void UpdateEnmyData(int playerLeverl)
		{
			SetEnemyTotalPoint(playerLeverl);
			SetBuffID();
		}

		/// <summary>
		/// Stricter than PSkillSys.IsLvlupble: it also stops at an advancement gate and at the
		/// table-derived maximum for the player's level.
		/// </summary>
		public bool IsLvlupble(int index)
		{
			if (index < 0 || index > 5)
			{
				return false;
			}
			PSkill skill = m_skillList[index].data;
			if (skill == null || skill.m_index >= QTE_INDEX)
				return false;

			if (PSkillSys.Instance.IsSkillLevelMaxed(skill))
				return false;

			ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
			//若当前等级是技能所需的等级，再升级则需要先突破
			int weapon = skill.m_index == QTE_INDEX ? 0 : m_id;
			int index_temp = skill.m_index;
			NewPassiveSkillDescID chapterid = new NewPassiveSkillDescID(weapon, index_temp, skill.m_adv+1);
			NewPassiveSkillDesc n = rs.GetEntry<NewResPassiveSkillDescList>(chapterid) as NewPassiveSkillDesc;
			// The next advancement row's Levellocked is the level at which leveling stops until
			// the skill advances.
			if (n != null && skill.m_level == n.Levellocked)
				return false;

			int money = PackSys.CreateInstance().GetMoney();
			int maxLevel = GameRoot.GetGameSystem<PSkillSys>().GetMaxLevelByPlayerLevel(skill.m_level, skill.m_index);
			if (skill.m_level + 1 > maxLevel || CAccMgr.Instance.Level < PSkillSys.Instance.skill_unlock_level[skill.m_index])
			{
				return false;
			}
			int remainSkillPoint = PSkillSys.Instance.m_remainSkillPoint;
			if (money >= skill.m_cost.money && remainSkillPoint >= skill.m_cost.point)
				return true;
			
			return false;
		}

		/// <summary>
		/// Checks the next advancement row (weapon 0 for QTE). No row means no further advancement.
		/// Otherwise the skill must sit exactly at Levellocked and the player must have the row's
		/// money, points and every listed item count.
		/// </summary>
		public bool isSkillCanAdvUp(int index)
		{
			if (index < 0 || index > 5)
			{
				return false;
			}
			PSkill skill = m_skillList[index].data;
			if (skill == null)
				return false;
			
			ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

            int weapon = skill.m_index == QTE_INDEX ? 0 : m_id;
			int index_temp = skill.m_index;
            NewPassiveSkillDescID chapterid = new NewPassiveSkillDescID(weapon, index_temp, skill.m_adv+1);
            NewPassiveSkillDesc n = rs.GetEntry<NewResPassiveSkillDescList>(chapterid) as NewPassiveSkillDesc;
			if (n != null)
            {
				if (skill.m_level != n.Levellocked)
					return false;

				int money = PackSys.CreateInstance().GetMoney();
				if (money < n.Money)
				{
					return false;
				}

				int remainSkillPoint = PSkillSys.Instance.m_remainSkillPoint;
				if (remainSkillPoint < n.Points)
				{
					return false;
				}

				foreach (SkillStepUpCost skc in n.Item)
				{
					if (PackSys.CreateInstance().GetItemByID(skc.id).num < skc.num)
						return false;
				}
			}
            else
            {
				return false;
			}
			return true;
		}

		void SetTotalPoint()
		{
			var rs = ResourceSys.Instance;
			m_totalPoint = 0;
			for (int i = 0; i < 6; i++)
			{
				PSkill skill = m_skillList[i].data;
				if (skill != null)
				{
					if (skill.m_index != -1 && PSkillSys.Instance.skill_unlock_level[skill.m_index] <= CPlayer.GetSelf().m_level)
					{
						// Level L has cost L-1 upgrades; the upgrade to level j is priced from row
						// j, so rows 2 to L. Example: level 3 sums the costs of rows 2 and 3. Points
						// from advancements are added whether the slot is unlocked or not.
						for (int j = 2; j <= skill.m_level; j++)
						{
							PlayerSkillLevelUp skillUpgrade = (PlayerSkillLevelUp)(rs.GetEntry<ResPlayerSkillLevelUpList>(j));
							m_totalPoint += skillUpgrade.skill[skill.m_index].costPoint;
						}
					}

                    for (int j = 1; j <= skill.m_adv; j++)
                    {
                        NewPassiveSkillDescID chapterid = new NewPassiveSkillDescID(m_id, skill.m_index, j);
                        NewPassiveSkillDesc n = rs.GetEntry<NewResPassiveSkillDescList>(chapterid) as NewPassiveSkillDesc;
                        if(n != null)
                        {
                            m_totalPoint += n.Points;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Same sum as SetTotalPoint, but slot unlocks are judged against the given level instead
		/// of the player's.
		/// </summary>
		void SetEnemyTotalPoint(int playerLevel)
		{
			var rs = ResourceSys.Instance;
			m_totalPoint = 0;
			for (int i = 0; i < 6; i++)
			{
				PSkill skill = m_skillList[i].data;
				if (skill != null)
				{
					if (skill.m_index != -1 &&  PSkillSys.Instance.skill_unlock_level[skill.m_index] <= playerLevel)
					{
						for (int j = 2; j <= skill.m_level; j++)
						{
							PlayerSkillLevelUp skillUpgrade = (PlayerSkillLevelUp)(rs.GetEntry<ResPlayerSkillLevelUpList>(j));
							m_totalPoint += skillUpgrade.skill[skill.m_index].costPoint;
						}
					}

                    for (int j = 1; j <= skill.m_adv; j++)
                    {
                        NewPassiveSkillDescID chapterid = new NewPassiveSkillDescID(m_id, skill.m_index, j);
                        NewPassiveSkillDesc n = rs.GetEntry<NewResPassiveSkillDescList>(chapterid) as NewPassiveSkillDesc;
                        if (n != null)
                        {
                            m_totalPoint += n.Points;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Walks the award rows for this weapon from level 1 up; each row whose needpoints is met
		/// records its buff and threshold. Example: thresholds 10 and 30 with 18 points gives the
		/// first buff, own 8, need 20 and m_level 1.
		/// </summary>
		void SetBuffID()
		{
			var rs = ResourceSys.Instance;
			int tmpNeedPoint = 0;
			int level = 1;
			while (true)
			{
				SkillPointAwardID skillPointAwardID = new SkillPointAwardID();
				skillPointAwardID.id = m_id;
				skillPointAwardID.level = level;
				SkillPointAward skillPointAward = (SkillPointAward)(rs.GetEntry<ResSkillPointAwardList>(skillPointAwardID));
				if (skillPointAward == null) ///< 找不到后续配置则是到头了
				{
					// Reached only when every row was met: there is no next tier, and
					// m_needPointOfNextBuff keeps its old value.
					m_ownPointOfNextBuff = -1;
					m_level = level - 1;
					break;
				}
				if (m_totalPoint >= skillPointAward.needpoints)
				{
					// m_buffId is written only when a threshold is met, so with none met it keeps
					// its earlier value.
					m_buffId = skillPointAward.rewardbuff;
					tmpNeedPoint = skillPointAward.needpoints;
				}
				else
				{
					m_ownPointOfNextBuff = m_totalPoint - tmpNeedPoint;
					m_needPointOfNextBuff = skillPointAward.needpoints - tmpNeedPoint;
					m_level = level - 1;
					break;
				}
				level += 1;
			}			
		}
	}

	/// <summary>
	/// One learned skill. Its level and advancement are stored, and its cost is the price of the
	/// next level.
	/// </summary>
	public class PSkill
    {
        public class cost
        {
            public int point;
            public int money;
        }

        public int m_id;
		public int m_index;
		public string m_key;
		public string m_icon;
		public string m_name;
		private EvalueInit _m_level = new EvalueInit(0);
		public int m_level
		{
			get { return _m_level.m_value; }
			set { _m_level.m_value = value; }
		}
		private EvalueInit _m_adv = new EvalueInit(0);
		public int m_adv
		{
			get { return _m_adv.m_value; }
			set { _m_adv.m_value = value; }
		}
		public cost m_cost = new cost();

		public PSkill(int id, int level, int index, int adv = 0)
		{
			m_id = id;
			m_level = level;
			m_adv = adv;
			// A level 0 skill is priced as if it were level 1, so it shows the cost of reaching
			// level 2.
			if (level == 0)
				level = 1;

			var rs = ResourceSys.Instance;
			ResSkill rt = rs.GetEntry<ResSkillList>(id) as ResSkill;
			int cur_level = 1;

			// Only the six tree slots below the maximum get a cost, read from row level+1 for this
			// slot. Example: level 4 reads row 5. QTE, dodge and maxed skills keep a cost of 0.
			if (index != 6 && index != 7 && level < PSkillSys.Instance.skill_max_level)
			{
				cur_level = level + 1;
				PlayerSkillLevelUp skillUpgrade = rs.GetEntry<ResPlayerSkillLevelUpList>(cur_level) as PlayerSkillLevelUp;
				m_cost.point = skillUpgrade.skill[index].costPoint;
				m_cost.money = skillUpgrade.skill[index].costMoney;
			}
				
			m_index = index;
			m_key = index_to_key[index];
			m_icon = rt.SkillIcon;
			m_name = rt.Name;
		}
	}

}
