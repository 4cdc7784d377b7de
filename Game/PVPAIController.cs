/*
 * Drives a computer-controlled PVP fighter. Each frame, while the level and the creature's own
 * state allow it, the fighter turns toward the first enemy, picks a random ready skill or a normal
 * attack, and tries to summon a card. Init sets the team and decides which of three skills are
 * unlocked at the given level. Start binds the creature to this controller, caches the enemy list
 * and registers a charge-skill handler. Skill use is throttled by a random gap between 0 and 1,
 * measured in GameRoot.m_gameTime from m_startTime. Summons pass through PVPState's cooldown check
 * and always request index 0 of the enemy team's callable card list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPAIController : PlayerController
{
	List<GameObject> m_target;
	float m_delay;
	float m_startTime;

	/// <summary>
	/// Entry i stands for skill key i+1 and is compared with skill_unlock_level[i+1], so slot 0 of
	/// the unlock table is never read.
	/// </summary>
	bool[] m_skillUnlocked = new bool[3];
	/// <summary>
	/// Reported to PVPState before each summon and incremented after it, so the first summon
	/// reports 1 and the second reports 2.
	/// </summary>
	int summon_index = 1;

	void Start() 
	{
		m_isPVP = true; 
		
		m_creature = transform.GetComponent<Creature>();
		
		m_creature.m_fightLogic = this;
		
		// FindEnemy reads m_creature.type, so m_creature must be assigned first.
		m_target = FindEnemy();

		transform.GetComponent<Animator>().applyRootMotion = false;
        
		base.Start();

		m_delay = Random.Range(0f, 1f);

		m_startTime = GameRoot.m_gameTime;

		// The handler skips events for other creatures. After a charge of p1 it presses the
		// release button once, for example p1 = 2 with a coefficient of 0.5 fires after 1; a
		// charge of zero or less schedules nothing.
		EventSys.Instance.AddHander(EEventType.ChargeSkillStart, (eventId, p1, p2) => {
			Creature creature = (Creature)p2;
			if (m_creature != creature) {
				return;
			}
			
			float chargeTime = (float)p1;
			if (chargeTime > 0) {
				TimerSys.Instance.AddTimerEventByLeftTime(delegate() {
					//按住虚拟按键模拟释放大招
					EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, 
						SkillMessageType.ReleaseSkillBtn, null);
				}, chargeTime * ConstantsData.GetValue(EnumConstants.EC_ChargeTimeCoef));
			}
		});
    }

	public void Init(PVPTeam id, int level)
	{
		m_PVPTeamID = id;

		// Example: level 10 with unlock levels 5, 15 and 20 for skills 1 to 3 unlocks only skill
		// 1.
		for (int i = 0; i < 3; i++) {
			m_skillUnlocked[i] = level >= PSkillSys.Instance.skill_unlock_level[i + 1];
		}

		switch (m_PVPTeamID) {
			//本方
			case PVPTeam.self:
				m_mineCampType = FightLogic.EnumCampType.ECT_Player;
				break;
				
				//敌方
			case PVPTeam.enemy:
				m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
				break;
		}
	}

	List<GameObject> FindEnemy()
	{
		// Players aim at the monster target list; any other creature type aims at the player list.
		if (m_creature.type == PointType.PT_Player) {
			return CAutoFocusTarget.m_monsterTarget.GetTargetList();
		} else {
			return CAutoFocusTarget.m_playerTarget.GetTargetList();
		}
	}
	
	
	void Update()
	{
		if (CheckCanAttack()) {
			// While the creature is in a no-control state, skill choice is skipped but summoning
			// still runs; base.Update runs every frame either way.
			if (!m_creature.PVPDontControlState())
			{
				ChooseSkill();
			}

			TrySummonCard();
		}

		base.Update();
	}

    private bool CheckCanAttack()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NULL
             || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete
             || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
             || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_CountDown
	         || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose)
        {
            return false;
        }

        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return false;
        }

        return true;
    }

	/// <summary>
	/// Keys must parse as integers, otherwise int.Parse throws. A consume skill that is usable
	/// counts as ready even while it is cooling down; any other skill is ready only when it has no
	/// cooldown entry.
	/// </summary>
	bool CheckCanPlaySkill(string key)
	{
		//正在蓄力中无视cd.可释放条件中已经包含了
		if (IsCanUseConsuemSkill(int.Parse (key))) {
			return true;
		}
		
		return !m_coolDownSkillDic.ContainsKey (key);
	}

	protected void SetTransRotate(Transform selfTrans)
	{
		if (m_target == null || m_target.Count <= 0 || m_target[0] == null || selfTrans == null)
		{
			return;
		}

		Vector3 targetDirection = m_target[0].transform.position; ;
		Vector3 selfDirection = targetDirection - selfTrans.position;

		// Zeroing y keeps the turn to yaw only, and the tiny threshold keeps a near-zero vector
		// away from LookRotation.
		selfDirection.y = 0;
		
		if (selfDirection.sqrMagnitude > 0.00001f)
		{
			Quaternion quaterniton = Quaternion.LookRotation(selfDirection);

			selfTrans.transform.rotation = quaterniton;
		}
	}
	
	void ChooseSkill()
	{
		SetTransRotate (transform);

		//技能是否可释放
		bool[] skillCanRelease = new bool[4];
		//技能解锁且可释放数量
		int num = 0;
		
		if (CheckCanPlaySkill("1") && m_skillUnlocked[0]) {
			skillCanRelease[0] = true;
			num++;
		}

		if(CheckCanPlaySkill("2") && m_skillUnlocked[1]) {
			skillCanRelease[1] = true;
			num++;
		}

		if(CheckCanPlaySkill("3") && m_skillUnlocked[2]) {
			num++;
			skillCanRelease[2] = true;
		}

		//都不能释放或者随出手间隔没到
		if (num == 0 || GameRoot.m_gameTime - m_startTime < m_delay)
		{
			HandleEvent(SkillMessageType.NormalAttack);
			return;
		} else {
			m_startTime = GameRoot.m_gameTime;
			m_delay = Random.Range(0f, 1f);
		}

		//随机选择技能
		int position = Random.Range(0, 4);

		// position is in 0 to 3 and is rerolled until it hits a ready skill or 3. Slot 3, the
		// normal attack, always stays possible; if only skill 2 is ready, slots 1 and 3 each come
		// up half the time.
		for(;!skillCanRelease[position] && position != 3;) {
			position = Random.Range(0, 4);
		}

		switch (position) {
			case 0:
				HandleEvent(SkillMessageType.Skill01);
				break;

			case 1: 
				HandleEvent(SkillMessageType.Skill02);
				break;

			case 2: 
				HandleEvent(SkillMessageType.Skill03);
				break;

			case 3: 
				HandleEvent(SkillMessageType.NormalAttack);
				break;
		}
	}

	public int GetSummonedCardIndex()
	{
		return summon_index;
	}

	void TrySummonCard()
	{
		PVPState pState = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);

		if (pState.CheckPVPSummonCardCD(m_PVPTeamID)) {
			CallCardCreature (0);
		}
	}

	void CallCardCreature(int index)
	{
		// With an empty list, or an index past its end, nothing is summoned and summon_index stays
		// unchanged.
		if (index < CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy).Count) {
			PVPState pState = (PVPState)GameRoot.Instance.GetState(EGameStateType.PVPState);
			
			pState.SetSummonCardIndex(summon_index);
			
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_CallCard, 
				            CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy)[index], m_creature);

			summon_index++;
		}
	}
}
