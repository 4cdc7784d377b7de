/*
 * Runs the buff system: it builds buffs from card skills, pets, mounts, buff id lists and syncs,
 * applies or reverses their effects, and ages them every frame. Buffs with the BCT_BuffEffect
 * condition usually pass CheckBuff's 3v3 queue and CheckAddBuff's weapon and cooldown checks
 * before AddBuff puts them in m_efficientBuffList. Other buffs wait in the carrier's
 * m_initBuffList until a trigger replays them. UpdateEfficientBuff times each active buff and
 * dispatches it by target, spreading area buffs as self-targeted copies onto each target. Removal
 * calls the same effect handlers with BS_DeBuff and takes the entry out of both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CBuffSys : ISystem
{
    /// <summary>
    /// Filled in Init from GameRoot's system registry, so it is null until the game root has called
    /// Init on this system.
    /// </summary>
    public static CBuffSys Instance = null;

    /// <summary>
    /// Pairs a buff id with the id of the card whose skill supplied it. BuffInit and
    /// BuffGuildWarInit fill buff_idList with these, and InitCardBuff turns each one into a
    /// BuffData whose cause id is the card id.
    /// </summary>
    public class CardBuff
    {
        public int m_buffID;
        public int m_cardID;

        public CardBuff(int buffID, int cardID)
        {
            this.m_buffID = buffID;
            this.m_cardID = cardID;
        }
    }

    /// <summary>
    /// Refreshed at the start of BuffInit and BuffGuildWarInit and only null-checked there; the
    /// card lookups themselves go through CCardSys.Instance.
    /// </summary>
    private CCardSys m_cardSys;

    /// <summary>
    /// The event system used for buff events; it stays null until InitBuff first runs.
    /// </summary>
    private EventSys m_eventSys;

    /// <summary>
    /// Buffs currently applied or being timed. AddBuff is the only place entries are added;
    /// RemoveCurrentBuff, RemoveBuff and ClearBuff take them out. Loops that remove entries while
    /// walking it run backwards with extra bounds checks.
    /// </summary>
    private List<BuffData> m_efficientBuffList = new List<BuffData>();

    private List<BuffData> m_initBuffList = new List<BuffData>();

    /// <summary>
    /// Last game time at which each buff id and source pair passed its cooldown in CheckAddBuff.
    /// ClearCD drops one pair, on the CardCallWaitCD event, and ClearBuff drops every pair.
    /// </summary>
    private Dictionary<CBuffCDID, float> m_buffCDDic = new Dictionary<CBuffCDID, float>();

    /// <summary>
    /// 3v3 buffs that CheckBuff held back because the local player was not ready, the war had not
    /// begun, or the player stood in a safe area. HandleAddRestoreSafeAreaBuff replays and empties
    /// it; ClearBuff leaves it as it is.
    /// </summary>
    private List<BuffData> m_restoreWhenSafeAreaBuffLs = new List<BuffData>();

    /// <summary>
    /// Scratch list of card buff ids shared by the card init paths: BuffInit and BuffGuildWarInit
    /// clear and refill it, then InitCardBuff reads it. Calling InitCardBuff on its own reuses
    /// whatever the last fill left, and ClearBuff empties it.
    /// </summary>
    private List<CardBuff> buff_idList = new List<CardBuff>();

    /// <summary>
    /// Per-frame snapshot of m_efficientBuffList used by UpdateEfficientBuff. It is a field, so the
    /// same list is reused every frame instead of a new one being allocated.
    /// </summary>
    private List<BuffData> tempLs = new List<BuffData>();

    /// <summary>
    /// Number of applied slows per creature. HandleReduceMoveSpeed raises it on apply when the
    /// carrier has an animator, lowers it on removal, and resets the animator only when it falls
    /// back to zero.
    /// </summary>
    private Dictionary<Creature, int> changeMoveSpeedDic = new Dictionary<Creature, int>();

    /// <summary>
    /// True between GameSceneActive and GameSceneInActive. The Buff...Init methods and a player's
    /// death clear it. While it is set, UpdateEfficientBuff shifts every buff's start time forward,
    /// and the player takes no skill damage or HP loss from buffs.
    /// </summary>
    private bool isInPeerless;
    
    private bool m_isMiss;
    private bool m_isCriticaled;

    public override void Init()
    {
        // Instance is assigned here rather than in a constructor, so code that reads
        // CBuffSys.Instance before the game root calls Init sees null.
        Instance = GameRoot.GetGameSystem<CBuffSys>();
        base.Init();
    }

    public override void Release()
    {
        // Reversing the active buffs before base release undoes their attribute, armour, speed and
        // model changes instead of leaving them on the carriers.
        ClearBuff();
        base.Release();
    }

    public List<BuffData> GetInitedBuffList()
    {
        return m_initBuffList;
    }

    public void InitBuff()
    {
        // Handlers are registered only once per system instance. Later calls only reset
        // isInPeerless.
        if (m_eventSys == null)
        {
            // m_eventSys is assigned only here. Methods such as RemoveCurrentBuff, UpdateIco and
            // HandleSummonCardBuff call it without a null check, so InitBuff has to run before any
            // buff is added, shown or removed.
            m_eventSys = GameRoot.GetGameSystem<EventSys>();
            // Each handler casts its event arguments to the types its method takes. Raising one of
            // these events with other argument types throws an invalid cast inside the handler, so
            // BuffInit's second argument must be a PVPTeam.
            m_eventSys.AddHander(EEventType.BuffInit, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                BuffInit((Creature) p1, (PVPTeam) p2);
            });
            m_eventSys.AddHander(EEventType.BuffConditionTrigger, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                HandleConditionTriggerBuff((BuffData) p1);
            });
            m_eventSys.AddHander(EEventType.BuffClear, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                // p2 is unboxed to int, so BuffClear must carry a boxed int, 0 or 1, as its second
                // argument; a null there would throw when unboxed.
                HandleCreatureDeathClear((Creature) p1, (int) p2);
            });
            m_eventSys.AddHander(EEventType.BuffClearSkillBuff, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                HandleSkillBuffClear((List<int>) p1);
            });
            EventSys.Instance.AddHander(EEventType.BuffClearFightLeave, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                ClearBuff();
            });
            EventSys.Instance.AddHander(EEventType.GameSceneActive, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                isInPeerless = true;
            });
            EventSys.Instance.AddHander(EEventType.GameSceneInActive, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                isInPeerless = false;
            });
            // o1 is unboxed as a long room id, which is compared with the local account's RID. o2
            // is passed on untouched, and a boxed true there forces the replay.
            EventSys.Instance.AddHander(EEventType.AddRestoreSafeAreaBuff, (eventid, o1, o2) =>
            {
                HandleAddRestoreSafeAreaBuff((long) o1, o2);
            });
            // Dropping the buff's cooldown entry means the next CheckAddBuff for the same id and
            // source is treated as first use and passes at once.
            EventSys.Instance.AddHander(EEventType.CardCallWaitCD, (eventid, o1, o2) =>
            {
                ClearCD((BuffData) o1);
            });
            m_eventSys.AddHander(EEventType.ClearBuffByCreatureIdAndBuffId, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                // Only buffs carried by p1 with id p2 are removed, whichever creature cast them.
                HandleClearBuffByCreatureAndBufID((Creature)p1, (int)p2);
            });
            EventSys.Instance.AddHander(EEventType.RemoveShieldBuffFX, (eventid, o1, o2) =>
            {
                RemoveShieldBuffFX((Creature) o1);
            });
        }
        isInPeerless = false;
    }

    public void ClearBuff()
    {
        // This event is also handled by ClearBuff itself, through the registration in InitBuff.
        // Raising it again from here repeats the clear. The second pass starts on an empty list,
        // so it finds nothing left to remove.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.BuffClearFightLeave, null, null);
        // Iterates backwards because RemoveCurrentBuff removes entries from the same list.
        for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
        {
            RemoveCurrentBuff(m_efficientBuffList[i]);
        }
        // The loop above has already reversed each active buff. These calls then reset the list,
        // the cooldown map and the card scratch list, so cooldowns do not carry into the next
        // fight.
        m_efficientBuffList.Clear();
        m_initBuffList.Clear();
        m_buffCDDic.Clear();
        buff_idList.Clear();
    }

    private void HandleCreatureDeathClear(Creature creature, int type)
    {
        // A player's death also switches isInPeerless off, so timers on the player's later buffs
        // run normally again.
        if (creature is CPlayer)
        {
            isInPeerless = false;
        }
        
        // Type 0 clears only buffs carried by the creature. Type 1 also clears buffs it cast on
        // others.
        if (type == 0)
        {
            // Any type other than 0 or 1 falls through both branches and removes nothing.
            for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
            {
                if (m_efficientBuffList[i].m_carrierCreature == creature)
                {
                    RemoveCurrentBuff(m_efficientBuffList[i]);
                }
            }
        }
        else if (type == 1)
        {
            for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
            {
                if (m_efficientBuffList[i].m_carrierCreature == creature || m_efficientBuffList[i].m_fromCreature == creature)
                {
                    RemoveCurrentBuff(m_efficientBuffList[i]);
                }
            }
        }
    }
    
    private void HandleClearBuffByCreatureAndBufID(Creature creature, int buffID)
    {
        // Every active copy of the id on that carrier is removed, however many sources applied it.
        if (buffID != 0 && creature != null)
        {
            for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
            {
                if (m_efficientBuffList[i].m_carrierCreature == creature && m_efficientBuffList[i].m_buff.m_id == buffID)
                {
                    RemoveCurrentBuff(m_efficientBuffList[i]);
                }
            }
        }
    }

    // 清掉指定类型让加载的武器类型不同的buff
    public void HandleWeaponTypeBuff(int type, Creature creature)
    {
        // Removes the carrier's active buffs that belong to the given weapon type, plus any whose
        // damage type no longer fits the current weapon.
        for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
        {
            var buff = m_efficientBuffList[i];
            if (buff.m_carrierCreature == creature && buff.m_buff.m_weaponType == type)
            {
                RemoveCurrentBuff(buff);
                
            }
            else if (buff.m_carrierCreature == creature && CheckBuffSuitCurUseWeaponType(buff, false))
            {
                RemoveCurrentBuff(buff);
            }
        }
        
        // 移除initBuffLis中的buff
        for(int i = 0; i < creature.m_initBuffList.Count; i++)
        {
            var buff = creature.m_initBuffList[i];
            // Waiting buffs tied to the main weapon set now equipped are dropped. The i-- after
            // each removal makes the loop look at the element that shifted into the freed slot.
            if (buff.m_buff.m_weaponType == EquipSys.Instance.GetCurMainWeaponSet())
            {
                creature.m_initBuffList.Remove(creature.m_initBuffList[i]);
                i--;
            }
        }

    }
    
    /// <summary>
    /// Gathers buff ids from every callable card's star-unlocked skills, awakening skills and
    /// soul-burn skills, then applies them to the target.
    /// </summary>
    public void BuffInit(Creature target, PVPTeam team_id = PVPTeam.self)
    {
        // A cut scene leaves buff_idList untouched and skips InitCardBuff, so no card buffs are
        // created and isInPeerless is not reset.
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        // m_cardSys is refreshed from the registry on each call. The lookups below still go
        // through CCardSys.Instance, and the null check only stops them when no card system is
        // registered.
        m_cardSys = GameRoot.GetGameSystem<CCardSys>();
        // Cleared before filling, so ids from an earlier init do not reach InitCardBuff a second
        // time.
        buff_idList.Clear();
        if (m_cardSys != null)
        {
            // PVPTeam.self resolves each id through GetEnableCardByID, and any other team through
            // GetEnemyCard. A null list skips straight to InitCardBuff with buff_idList left
            // empty.
            List<int> canUseLs = CCardSys.Instance.GetCanCallCardLs(team_id);
            CCardSys.CCard card = null;
            if (canUseLs != null)
            {
                // 遍历场上所有卡牌获取buff
                for(int k = 0; k < canUseLs.Count; k++)
                {
                    // 如果是pvp， 找到敌方卡牌的步骤应该不同
                    if (team_id == PVPTeam.self)
                    {
                        card = CCardSys.Instance.GetEnableCardByID(canUseLs[k]);
                    }
                    else
                    {
                        card = CCardSys.Instance.GetEnemyCard(canUseLs[k]);
                    }
                    
                    // 获取每个卡牌的普通技能buff
                    foreach (CCardSys.CCardSkill skill in card.m_skillList)
                    {
                        // A normal skill counts only once the card's star level reaches the
                        // skill's opening level. Example: a 3-star card takes skills with
                        // m_openStarLv 1 to 3 and skips one that opens at 4.
                        if (card.m_starLevel >= skill.m_openStarLv)
                        {
                            for (int j = 0; j < skill.m_skill.buff.Count; j++)
                            {
                                // Duplicates are kept: an id supplied by two skills or two cards
                                // appears twice, and InitCardBuff builds a separate BuffData for
                                // each.
                                buff_idList.Add(new CardBuff(skill.m_skill.buff[j], card.m_id));
                            }
                        }
                    }
                    //卡牌觉醒技能Id
				    List<int> wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.m_id, card.m_wakeUpSort);
				    //循环获得buffId
				    foreach (int id in wakeUpSkillList)
				    {
					    // Wake-up skills picked by the card's m_wakeUpSort add all their buffs,
					    // with no star check.
					    zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
					    for (int j = 0; j < skillData.buff.Count; j++)
					    {
						    //这里直接添加buffId
						    buff_idList.Add(new CardBuff(skillData.buff[j], card.m_id));
					    }
				    }
                    
                    // The list stays empty when soulTime is not 10 and the grade is 1 or lower, so
                    // such a card adds no soul-burn buffs.
                    List<int> burnSkillList = new List<int>();
                    
                    // With soulTime 10, the current soul grade's skills apply. Otherwise the grade
                    // below is used, and only when the grade is above 1. Example: grade 3 and
                    // soulTime 7 use grade 2.
                    if (card.m_soulTime == 10)
                    {
                        burnSkillList =  CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id,card.m_soulType,card.m_soulGrade);
                    }
                    else if(card.m_soulGrade > 1)
                    {
                        burnSkillList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id, card.m_soulType, card.m_soulGrade - 1);
                    }
                    foreach (int id in burnSkillList)
                    {
                        zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
                        for (int j = 0; j < skillData.buff.Count; j++)
                        {
                            //这里直接添加buffId
                            buff_idList.Add(new CardBuff(skillData.buff[j], card.m_id));
                        }
                    }
                }
            }
        }

		// The current main weapon set is the weapon filter, so an always-active buff bound to
		// another weapon waits in the target's list instead of applying now.
		InitCardBuff (target, EquipSys.Instance.GetCurMainWeaponSet ());
        isInPeerless = false;
    }
    
    /// <summary>
    /// Guild-war version of BuffInit. It refreshes the duel fight cards and the pet follow key for
    /// the guild-fight team type. It then gathers buffs from the self side's current fight cards,
    /// not from callable cards, using the same star, wake-up and soul-burn rules.
    /// </summary>
    public void BuffGuildWarInit(Creature target)
	{
		if (GameState.GetGameType () == GameType.TYPE_CutScene)
		{
			return;
		}
		m_cardSys = GameRoot.GetGameSystem<CCardSys>();
		buff_idList.Clear();
		if (m_cardSys != null)
		{
			List<CCardSys.CCard> cards = new List<CCardSys.CCard> ();
            // The refresh and the follow-key change run before the fight card list is read, and
            // only when a card system exists.
            CCardSys.Instance.UpdateGuildWarDuelFightCard();
            MountSys.Instance.SetPetFollowSysID(MountSys.Instance.GetFollowSysKeyByCardType(CCardSys.CardTeamType.ECCT_GUILD_FIGHT));
			List<int> ids = CCardSys.Instance.GetCurrentFightCardLs (PVPTeam.self);
			foreach (int i in ids) {
				// Every id is resolved through GetEnableCardByID; unlike BuffInit, there is no
				// enemy branch here.
				cards.Add(CCardSys.Instance.GetEnableCardByID(i));
			}
			for (int k = 0; k < cards.Count; k++)
			{
				// 获取每个卡牌的普通技能buff
				foreach (CCardSys.CCardSkill skill in cards[k].m_skillList)
				{
					if (cards[k].m_starLevel >= skill.m_openStarLv)
					{
						for (int j = 0; j < skill.m_skill.buff.Count; j++)
						{
							buff_idList.Add(new CardBuff(skill.m_skill.buff[j], cards[k].m_id));
						}
					}
				}
				//卡牌觉醒技能Id
				List<int> wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(cards[k].m_id, cards[k].m_wakeUpSort);
				//循环获得buffId
				foreach (int id in wakeUpSkillList)
				{
					zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
					for (int j = 0; j < skillData.buff.Count; j++)
					{
						//这里直接添加buffId
						buff_idList.Add(new CardBuff(skillData.buff[j], cards[k].m_id));
					}
				}
                
				List<int> burnSkillList = new List<int>();
                
				// Soul-burn grade choice matches BuffInit: soulTime 10 uses the current grade,
				// otherwise grade minus one when the grade is above 1.
				if (cards[k].m_soulTime == 10)
				{
					burnSkillList =  CCardSys.Instance.GetOtherCardBurnSoulSkillList(cards[k].m_id,cards[k].m_soulType,cards[k].m_soulGrade);
				}
				else if(cards[k].m_soulGrade > 1)
				{
					burnSkillList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(cards[k].m_id, cards[k].m_soulType, cards[k].m_soulGrade - 1);
				}
				foreach (int id in burnSkillList)
				{
					zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
					for (int j = 0; j < skillData.buff.Count; j++)
					{
						//这里直接添加buffId
						buff_idList.Add(new CardBuff(skillData.buff[j], cards[k].m_id));
					}
				}
			}
		}

		// The weapon filter and the isInPeerless reset match BuffInit.
		InitCardBuff (target, EquipSys.Instance.GetCurMainWeaponSet ());
		isInPeerless = false;
	}

	/// <summary>
	/// Always-active buffs (BuffEffect) that suit the weapon, and rage-gain buffs, are applied now.
	/// Every other buff waits in the target's m_initBuffList for its condition to fire.
	/// </summary>
	public void InitCardBuff(Creature target, int weaponType)
	{
        for (int i = 0; i < buff_idList.Count; i++)
        {
            // A fresh CBuff is built from each id. An id whose buff reports m_hasInitSuc false is
            // skipped without any log.
            CBuff buff = new CBuff(buff_idList[i].m_buffID);
            if (buff != null && buff.m_hasInitSuc == true)
            {
                // The target fills both creature slots, with BuffCauseType.Card and the card id as
                // cause, so later code can trace the buff to its card.
                BuffData data = new BuffData(target, target, buff, null, BuffCauseType.Card, buff_idList[i].m_cardID, false);
                // A weaponType of 0 means the buff applies to any weapon.
                if ((buff.HasCondition(BuffConditionType.BCT_BuffEffect) && (buff.m_weaponType == 0 || buff.m_weaponType == weaponType)) || buff.HasCondition(BuffConditionType.BCT_GainRage))
                {
                    CheckBuff(data);
                }
                else
                {
                    // The flag goes on the CBuff built for this entry alone, so it marks no other
                    // buff.
                    data.m_buff.m_isCardBuff = true;
                    target.m_initBuffList.Add(data);
                }
            }
        }
	}

    //////////////////////////////////　宠物　///////////////////////////////////////////
    //宠物buffid ([key:in Actor:x ![["技能ID"]],...])
    public void BuffPetInit(Creature target, List<int> skillList)
    {
        // A disabled pet function or a cut scene stops the method before any skill is looked up
        // and before isInPeerless is reset.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            return;
        }
        List<int> buffIDList = new List<int>();
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        for (int i = 0; i < skillList.Count; ++i)
        {
            // Each pet skill id is looked up in the pet skill table and all its buff ids are
            // collected. An id shared by two skills is collected twice.
            zenrelin.ResPetSkill skillEntry = (zenrelin.ResPetSkill)resSys.GetEntry<zenrelin.ResPetSkillList>(skillList[i]);
            buffIDList.AddRange(skillEntry.buff);
        }

        for (int i = 0; i < buffIDList.Count; i++)
        {
            CBuff buff = new CBuff(buffIDList[i]);
            if (buff != null && buff.m_hasInitSuc == true)
            {
                // Pet buffs use the short BuffData constructor, so no cause type or cause id is
                // given here.
                BuffData data = new BuffData(target, target, buff);
                // There is no weapon argument here. An always-active buff applies now only when
                // its weaponType is 0, any other weaponType waits in the target's list, and a
                // rage-gain buff applies regardless.
                if ((buff.HasCondition(BuffConditionType.BCT_BuffEffect) && buff.m_weaponType == 0) || buff.HasCondition(BuffConditionType.BCT_GainRage))
                {
                    CheckBuff(data);
                }
                else
                {
                    // Waiting pet buffs carry m_isCardBuff, as card buffs do.
                    data.m_buff.m_isCardBuff = true;
                    target.m_initBuffList.Add(data);
                }
            }
        }
        isInPeerless = false;
    }
    //////////////////////////////////　宠物　///////////////////////////////////////////

    //////////////////////////////////　坐骑　///////////////////////////////////////////
    //坐骑buffid ([key:in Actor:x ![["技能ID"]],...])
    public void BuffRideInit(Creature target, int skillID)
    {
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
        {
            return;
        }
        List<int> buffIDList = new List<int>();
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResPetSkill skillEntry = (zenrelin.ResPetSkill)resSys.GetEntry<zenrelin.ResPetSkillList>(skillID);
        buffIDList.AddRange(skillEntry.buff);
        
        for (int i = 0; i < buffIDList.Count; i++)
        {
            CBuff buff = new CBuff(buffIDList[i]);
            if (buff != null && buff.m_hasInitSuc == true)
            {
                BuffData data = new BuffData(target, target, buff);
                if ((buff.HasCondition(BuffConditionType.BCT_BuffEffect) && buff.m_weaponType == 0) || buff.HasCondition(BuffConditionType.BCT_GainRage))
                {
                    CheckBuff(data);
                }
                else
                {
                    data.m_buff.m_isCardBuff = true;
                    target.m_initBuffList.Add(data);
                }
            }
        }
        isInPeerless = false;
    }
    //////////////////////////////////　坐骑　///////////////////////////////////////////

    // 逍遥佩buffid ([key:in Actor:x ![["技能ID"]],...])
    public void BuffMagicWeaponInit(Creature target, List<int> buffIDList)
    {
    	if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        for(int i = 0; i < buffIDList.Count; ++i)
        {
            CBuff buff = new CBuff(buffIDList[i]);
            if (buff != null && buff.m_hasInitSuc)
            {
                BuffData data = new BuffData(target, target, buff);
                if ((buff.HasCondition(BuffConditionType.BCT_BuffEffect) && 0 == buff.m_weaponType) || buff.HasCondition(BuffConditionType.BCT_GainRage))
                {
                    CheckBuff(data);
                }
                else
                {   
                    data.m_buff.m_isCardBuff = true;
                    target.m_initBuffList.Add(data);
                }
            }
        }
        isInPeerless = false;
    }

    /// <summary>
    /// Buffs without BuffEffect are stored on the carrier to wait for their trigger, unless an
    /// effect triggers them directly. Either way, a random roll against m_effectRate decides
    /// whether they apply.
    /// </summary>
    private void HandleConditionTriggerBuff(BuffData buffObject, bool isFxTrigger = false)
    {
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        // A buff id of 0 means an empty buff and is ignored.
        if (buffObject.m_buff.m_id == 0)
            return;
        if (!buffObject.m_buff.HasCondition(BuffConditionType.BCT_BuffEffect))
        {
            // Outside an effect trigger, a conditional buff is only stored on its carrier. It does
            // not roll m_effectRate and does not reach CheckBuff here.
            if (!isFxTrigger)
            {
                AddCarrierCreatureToCreatureList(buffObject);
                return;
            }
            // From an effect trigger, the conditional buff is applied at once if the roll passes.
            // A failed roll drops it without storing it.
            if (IsInRate(buffObject.m_buff.m_effectRate))
            {
                CheckBuff(buffObject);
                return;
            }
        }
        else if (IsInRate(buffObject.m_buff.m_effectRate))
        {
            // An always-active buff is applied when its roll passes. Example: m_effectRate 0.3
            // applies it on roughly three calls in ten, and 1 applies it on every call.
            CheckBuff(buffObject);
        }
    }
    
    /// <summary>
    /// Replays the queued buffs only for the local player, only when that player is ready or the
    /// event forces it with true, and only when the player is outside a safe area. The queue is
    /// then emptied, so each queued buff is replayed at most once.
    /// </summary>
    private void HandleAddRestoreSafeAreaBuff(long rid, object o2)
    {
        // o2 forces the replay only when it is a boxed true; null or any other value leaves the
        // decision to the ready flag.
        if (!RealTimePVPSys.Instance.m_seftReady && !(o2 is bool && (bool)o2))
            return;
        if (rid != CAccMgr.Instance.RID)
            return;
        CRTPVPPlayerData crtpvpPlayerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (crtpvpPlayerData != null && crtpvpPlayerData.m_isInSafeArea)
            return;
        // Replay goes through CheckAddBuff, not CheckBuff, so these buffs are not queued again.
        // Weapon and cooldown checks still run and may refuse one now.
        for (int i = 0; i < m_restoreWhenSafeAreaBuffLs.Count; i++)
        {
            CheckAddBuff(m_restoreWhenSafeAreaBuffLs[i]);
        }
        m_restoreWhenSafeAreaBuffLs.Clear();
    }

    // 调试
    private void ShowPlayerAddAttackBuffId(BuffData buffData)
    {
        // Effect type 1 and effect id 1 are BET_Attribute and BEIdT_PhysicalAttack, so this logs
        // the id of each buff that changes physical attack.
        if (buffData.m_buff.m_effectType == 1)
        {
            if (buffData.m_buff.m_effectId == 1)
            {
                Debug.LogError("buff id: " + buffData.m_buff.m_id);
            }
        }
    }

    /// <summary>
    /// Builds a buff centred on a transform with the given centre type and tags it with the
    /// caller's client key. isFxTrigger is passed on, so an effect can apply a conditional buff at
    /// once.
    /// </summary>
    public void AddBuffToBuffSys(int buffId, Transform currTrans, Creature fromCreature, BuffData.EnumCenterType centerType, int clientKey, bool isFxTrigger = false)
    {
        CBuff buff = new CBuff(buffId);
        
        BuffData buffData = new BuffData(currTrans, fromCreature, buff, BuffCauseType.None, 0, centerType);
        buffData.SetClientKey(clientKey);
        HandleConditionTriggerBuff(buffData, isFxTrigger);
    }
    
    /// <summary>
    /// Single-id entry point. Id 0, or a buff whose m_initSuccess is false, is ignored; otherwise
    /// the target becomes both carrier and target, with the given cause.
    /// </summary>
    public void AddBuffToBuffSys(int buffId, Creature targetCreature, BuffCauseType causeType = BuffCauseType.None, int causeID = 0)
    {
        if(buffId != 0)
        {
            CBuff buff = new CBuff(buffId);
            if(buff.m_initSuccess == true)
            {
                BuffData buffData = new BuffData(targetCreature, targetCreature, buff, null, causeType, causeID);
                HandleConditionTriggerBuff(buffData);
            }
        }
    }

    /// <summary>
    /// List entry point: each non-zero id goes through HandleConditionTriggerBuff on its own, with
    /// the target as both carrier and target.
    /// </summary>
    public void AddBuffToBuffSys(List<int> buffIdList, Creature targetCreature, BuffCauseType causeType = BuffCauseType.None, int causeID = 0)
    {
        for (int i = 0; i < buffIdList.Count; i++)
        {
            if (buffIdList[i] != 0)
            {
                CBuff buff = new CBuff(buffIdList[i]);
                BuffData buffData = new BuffData(targetCreature, targetCreature, buff);
                HandleConditionTriggerBuff(buffData);
            }
        }
    }
    
    

    /// <summary>
    /// Duplicates are recognised by id, conditions and valid start time, so the same conditional
    /// buff is never listed twice.
    /// </summary>
    private void AddCarrierCreatureToCreatureList(BuffData buffData)
    {
        List<BuffData> creatureBuffList = buffData.m_carrierCreature.m_initBuffList;
        bool isExist = false;
        for (int i = 0; i < creatureBuffList.Count; i++)
        {
            if (creatureBuffList[i].m_buff.m_id == buffData.m_buff.m_id && creatureBuffList[i].m_buff.ConditionsEquals(buffData.m_buff) && creatureBuffList[i].m_buff.m_fValidStartTime == buffData.m_buff.m_fValidStartTime)
            {
                isExist = true;
            }
        }
        if (!isExist)
        {
            buffData.m_carrierCreature.m_initBuffList.Add(buffData);
        }
    }
    //中小召唤卡牌触发buff
    public void HandleSummonCardBuff(Creature creature, CCardSys.CCard card)
    {
        // Sends one TriggerCallCardBuff event per buff id found on the card, with the creature as
        // the first argument and a boxed id as the second.
        List<int> buffLs = new List<int>();
        
        // 普通技能
        for (int i = 0; i < card.m_skillList.Count; i++)
        {
            // Every normal skill counts; there is no star-level check as in BuffInit.
            zenrelin.CardSkill skill = card.m_skillList[i].m_skill;
            for (int j = 0; j < skill.buff.Count; j++)
            {
                // Only normal-skill ids are de-duplicated. Wake-up and soul-burn ids are added
                // with AddRange, so one of them can repeat an id already collected.
                if (!buffLs.Contains(skill.buff[j]))
                {
                    buffLs.Add(skill.buff[j]);
                }
            }
        }

        List<int> wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.m_id, card.m_wakeUpSort);
        foreach (int id in wakeUpSkillList)
        {
            zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
            buffLs.AddRange(skillData.buff);
        }

        List<int> burnList = new List<int>();
                
        // Soul-burn grade choice is the same as in BuffInit.
        if (card.m_soulTime == 10)
        {
            burnList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id,card.m_soulType,card.m_soulGrade);
        }
        else if(card.m_soulGrade > 1)
        {
            burnList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id, card.m_soulType, card.m_soulGrade - 1);
        }

        foreach (int id in burnList)
        {
            zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(id);
            buffLs.AddRange(skillData.buff);
        }
        
        for (int i = 0; i < buffLs.Count; i++)
        {
            // Events go out in list order, and a repeated id produces a repeated event.
            m_eventSys.AddEventNow(EEventType.TriggerCallCardBuff, creature, buffLs[i]);
        }
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // During a cut scene nothing ages, expires or applies; timers resume when the game type
        // changes.
        if (GameState.GetGameType() != GameType.TYPE_CutScene)
        {
            UpdateEfficientBuff();
        }
    }

    /// <summary>
    /// Runs every frame. Each buff is checked in order: carrier dead, then delay still counting
    /// down, then duration expired, then waiting for the next interval, and only after all of these
    /// does it apply its effect.
    /// </summary>
    private void UpdateEfficientBuff()
    {
        // The list is iterated through a snapshot because RemoveCurrentBuff and AddBuff change
        // m_efficientBuffList while the loop runs. Iterating the live list would skip entries or
        // go out of range.
        tempLs.Clear();
        for (int i = 0; i < m_efficientBuffList.Count; i++)
        {
            tempLs.Add(m_efficientBuffList[i]);
        }
        for (int i = 0; i < tempLs.Count; i++)
        {
            // buff refers to the live CBuff of the snapshot entry, so writes through it reach the
            // active buff.
            CBuff buff = tempLs[i].m_buff;
            // While isInPeerless is set, each buff's start time moves forward by the frame time.
            // Elapsed time stays the same, so buffs are frozen in place and do not expire.
            if (isInPeerless)
            {
                buff.m_startTime += Time.deltaTime;
            }
            // A buff on a dead carrier is removed unless it is flagged to fire on death. For an
            // infinite-duration buff, the effect-clear event is sent and m_isFxClearAfterDeath is
            // set first, so its visual is torn down explicitly.
            if (tempLs[i].m_carrierCreature != null && tempLs[i].m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Death && !tempLs[i].m_buff.m_isDieTrigger)
            {
                if (!(tempLs[i].m_buff.m_duration == float.PositiveInfinity))
                {
                    RemoveCurrentBuff(tempLs[i]);
                }
                else
                {
                    m_eventSys.AddEventNow(EEventType.BuffClearFxClear, tempLs[i].m_buff.m_id, tempLs[i].m_carrierCreature);
                    tempLs[i].m_buff.m_isFxClearAfterDeath = true;
                    RemoveCurrentBuff(tempLs[i]);
                }
            }
            else if (tempLs[i].m_buff.m_delayTime > 0.0f)
            {
                // UpdateBuffDelayTime subtracts frame time each frame, and the buff does nothing
                // else until the delay reaches zero or below. Example: a delay of 0.5 s at 60
                // frames per second takes about 30 frames.
                UpdateBuffDelayTime(tempLs[i]);
            }
            else if ((buff.m_startTime != 0f && GameRoot.m_gameTime - buff.m_startTime > buff.m_duration))
            {
                // A start time of 0 means the buff has not applied yet, so it cannot expire here.
                // Example: start 10.0 and duration 5 remove it on the first frame after game time
                // 15.0. An infinite duration never expires.
                RemoveCurrentBuff(tempLs[i]);
            }
            else if (tempLs[i].m_buff.m_intervalStartTime != 0f &&
                     GameRoot.m_gameTime - tempLs[i].m_buff.m_intervalStartTime <= tempLs[i].m_buff.m_intervalTime)
            {
            }
            else if (tempLs[i].m_buff.m_intervalStartTime != 0f && tempLs[i].m_buff.m_intervalTime == 0f && tempLs[i].m_buff.m_effectStartTime == 0f)
            {
            }
            else
            {
                // The start time is stamped on first application only. The interval start is
                // restamped on every application.
                if (tempLs[i].m_buff.m_startTime == 0.0f)
                {
                    // Reaching this branch means the buff is past its delay and not expired. It is
                    // also not within its interval since the last application, and not an
                    // already-applied one-shot buff with no interval and no effect delay, which
                    // idles until expiry. Example: interval 1 with the last application at 20.0
                    // applies again once game time passes 21.0.
                    UpdateBuffStartTime(tempLs[i], GameRoot.m_gameTime);
                }
                UpdateIntervalStartTime(tempLs[i], GameRoot.m_gameTime);

                // Effect target 0 acts on the carrier itself. Targets 1 and 2 run area selection
                // against enemies or friends. Any other value does nothing.
                switch (buff.m_effectTarget)
                {
                    case (0):
                        {
                            UpdataSelfBuff(tempLs[i]);
                            break;
                        }
                    case (1):
                        {
                            UpdateEnemyBuff(tempLs[i]);
                            break;
                        }
                    case (2):
                        {
                            UpdateFriendsBuff(tempLs[i]);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Removes every active copy of each listed id, whatever its carrier or source.
    /// </summary>
    private void HandleSkillBuffClear(List<int> buffIdList)
    {
        for (int i = 0; i < buffIdList.Count; i++)
        {
            RemoveCurrentBuffById(buffIdList[i]);
        }

    }
    
    /// <summary>
    /// Carriers are matched by m_rid, not by reference, so another Creature object with the same
    /// rid also matches.
    /// </summary>
    public void RemoveBuff(int id,Creature creature)
    {
        for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
        {
            if (m_efficientBuffList[i].m_buff.m_id == id && m_efficientBuffList[i].m_carrierCreature.m_rid == creature.m_rid)
            {
                RemoveCurrentBuff(m_efficientBuffList[i], true);
            }
        }
    }

    private void RemoveCurrentBuffById(int id)
    {
        for (int i = m_efficientBuffList.Count - 1; i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0; i--)
        {
            if (m_efficientBuffList[i].m_buff.m_id == id)
            {
                RemoveCurrentBuff(m_efficientBuffList[i], true);
            }
        }
    }

    /// <summary>
    /// Undoes a buff's effect by type, drops it from the carrier's m_initBuffList, clears its
    /// visuals and removes it from the active list. Effect types that are not listed here, such as
    /// damage or heal, have nothing to reverse.
    /// </summary>
    private void RemoveCurrentBuff(BuffData buffObject, bool isDirectMove = false)
    {
        // Most handlers check m_buffState in their BS_DeBuff branch, so a buff that never applied
        // changes nothing. Super armor (7) and rage (10) run their removal without that check.
        switch (buffObject.m_buff.m_effectType)
        {
            case (1):
                {
                    ModifyAttribute(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (5):
                {
                    ModifyModel(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (7):
                {
                    HandleSuperArmor(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (8):
                {
                    HandleInvincible(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (9):
                {
                    HandleDizziness(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (10):
                {
                    this.HandleRage(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (12):
                {
                    HandleFrozen(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (13):
                {
                    HandleReduceMoveSpeed(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (14):
                {
                    HandleAddBloodReturnCoef(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (21):
                {
                    this.HandelChangeShield(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (22):
                {
                    this.HandleLargeSuperArmor(buffObject, BuffState.BS_DeBuff);
                    break;
                }
            case (26):
                {
                    this.HandleReduceBloodCoef(buffObject, BuffState.BS_DeBuff);
                    break;
                }
        }
        if (buffObject.m_carrierCreature != null)
        {
            List<BuffData> buffList = buffObject.m_carrierCreature.m_initBuffList;
                // Matching is by id, conditions and valid start time. The call removes the
                // buffObject reference itself, so this clears only that exact entry.
                for (int i = buffList.Count - 1; i >= 0; i--)
                {
                    if (buffList[i].m_buff.m_id == buffObject.m_buff.m_id
                        && buffList[i].m_buff.ConditionsEquals(buffObject.m_buff)
                        && buffList[i].m_buff.m_fValidStartTime == buffObject.m_buff.m_fValidStartTime)
                    {
                        buffObject.m_carrierCreature.m_initBuffList.Remove(buffObject);
                    }
                }
            // The visual-clear event is sent for every buff with a carrier, whether or not it ever
            // applied.
            m_eventSys.AddEventNow(EEventType.BuffClearFxClear, buffObject.m_buff.m_id, buffObject.m_carrierCreature);
        }
        // This must run last, because the handlers above read fields of the buffObject as it is
        // still registered.
        m_efficientBuffList.Remove(buffObject);
    }

    /// <summary>
    /// Records a buff that has shown its effect in its carrier's list, unless a copy with the same
    /// id, conditions and valid start time is already there. UpdateBuffEffectState calls it on
    /// every showing, and the match check keeps repeats out of the list.
    /// </summary>
    private void AddToCreatureBuff(BuffData buffData)
    {
        //存储当前生效的buff到生产者的initbufflist
        if (buffData != null && buffData.m_carrierCreature != null)
        {
            List<BuffData> buffList = buffData.m_carrierCreature.m_initBuffList;

            bool isExist = false;
            for (int i = 0; i < buffList.Count; i++)
            {
                //主要是为了激将型BUFF的区分。
                if (buffList[i].m_buff.m_id == buffData.m_buff.m_id
                    && buffList[i].m_buff.ConditionsEquals(buffData.m_buff)
                    && buffList[i].m_buff.m_fValidStartTime == buffData.m_buff.m_fValidStartTime)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                buffData.m_carrierCreature.m_initBuffList.Add(buffData);
            }
        }
    }

    /// <summary>
    /// Applies a buff that targets its own carrier. It first drops buffs whose carrier has the
    /// wrong shape. It then scales the duration of hard-control buffs by tenacity and blocks them
    /// under large super armor.
    /// </summary>
    private void UpdataSelfBuff(BuffData buffObject)
    {
        // m_noEffect buffs, such as refreshed real-time PVP duplicates stored by AddBuff, stay in
        // the list and expire normally but apply nothing.
        if (buffObject.m_noEffect == true)
        {
            return;
        }
        CBuff buff = buffObject.m_buff;

        // 如果是防御性掉坐骑buff
        if (buff.m_shapeType != 0)
        {
            if (buffObject.m_carrierCreature != null)
            {
                Creature creature = buffObject.m_carrierCreature;
                if (creature == null)
                    return;
                CreatureData creatureData = creature.m_creatureData;
                if (creatureData != null)
                {
                    // Shape 5 means a player-type creature. Any other nonzero shape must match the
                    // carrier's own shape.
                    if (((buff.m_shapeType != 5) && (buff.m_shapeType != creatureData.m_shape)) || ((buff.m_shapeType == 5) && !(creature is CPlayerMonster) && !(creature is CRTPVPPlayer) &&
                                                                                                  !(creature is CPlayer)))
                    {
                        RemoveBuff(buffObject);
                        return;
                    }
                }
            }
        }

        // Hard effects are stun, freeze and slow, effect types 9, 12 and 13, as listed in
        // CheckIsHardEffect.
        if (CheckIsHardEffect(buffObject.m_buff))
        {
            if (buffObject.m_carrierCreature == null)
                return;
            var data = buffObject.m_carrierCreature.m_creatureData;
            if(data != null)
            {
                // Tenacity stretches the duration: duration *= 1 + t. Example: 4 s with t = -0.25
                // gives 3 s. A value of t at or below -1 brings the duration to zero or less,
                // which removes the buff. Because this runs every time the buff applies, the
                // scaling compounds.
                float t = data.m_buffTenacity.m_totalValue;
                buff.m_duration *= (1 + t);
                if(buff.m_duration <= 0)
                {
                    RemoveBuff(buffObject);
                    return;
                }
            }
            if (buffObject.m_carrierCreature.LargeSuperArmor == true)
            {
                RemoveBuff(buffObject);
                return;
            }
        }
        // A buff with an effect start delay fires once, after that delay has passed since its
        // start, and m_isEffectDelayEnd stops it firing again.
        if (buffObject.m_buff.m_effectStartTime == 0f)
        {
            UpdateSelfEffeect(buffObject);
        }
        else
        {
            // Example: m_effectStartTime 2 and a start at 10.0 fire on the first frame after 12.0.
            // Until then this check repeats each time the buff reaches here.
            if (GameRoot.m_gameTime - buffObject.m_buff.m_startTime > buffObject.m_buff.m_effectStartTime &&
                !buff.m_isEffectDelayEnd)
            {
                buff.m_isEffectDelayEnd = true;
                UpdateSelfEffeect(buffObject);
            }
        }
    }

    /// <summary>
    /// Shows text, icon and visual once per application. For interval buffs, the init flags stop
    /// them repeating on every tick.
    /// </summary>
    private void UpdateBuffEffectState(BuffData buffObject)
    {
        CBuff buff = buffObject.m_buff;

        // Only delayed-effect buffs set m_isEffectDelayStart below, so they show text, icon and
        // visual once. Other buffs pass this gate every time they apply.
        if (!buff.m_isEffectDelayStart)
        {
            //添加气泡记录
            if (!string.IsNullOrEmpty(buffObject.m_buff.m_text) && GameState.GetGameType() != GameType.TYPE_CutScene)
            {
                if (buffObject.m_buff.m_intervalTime != 0f)
                {
                    if (!buffObject.m_isBufftextInit)
                    {
                        UpdateText(buffObject);
                    }
                }
                else
                {
                    UpdateText(buffObject);
                }
            }
            //添加状态记录
            if (buffObject.m_buff.m_buffIcoIsvisible == 1 && !string.IsNullOrEmpty(buffObject.m_buff.m_buffico) && GameState.GetGameType() != GameType.TYPE_CutScene)
            {
                if (buffObject.m_buff.m_intervalTime != 0f)
                {
                    if (!buffObject.m_buff.m_isInitBuffIcon)
                    {
                        UpdateIco(buffObject);
                    }
                }
                else
                {
                    UpdateIco(buffObject);
                }
            }
            //先判断BUFF是否带特效，再计算特效
            if (buffObject.m_buff.m_buffParticleList.Count != 0 && GameState.GetGameType() != GameType.TYPE_CutScene)
            {
                if (buffObject.m_buff.m_intervalTime != 0f)
                {
                    if (!buffObject.m_buff.m_isInitBuffFx)
                    {
                        UpdateEffect(buffObject, true);
                    }
                }
                else
                {
                    UpdateEffect(buffObject, true);
                }
            }
            // This record is what UpdateIco, HasTargetTypeBuffEffect, CaculateLeftMaxShield and
            // the cleansing handlers scan later.
            AddToCreatureBuff(buffObject);
            if (buff.m_effectStartTime != 0f)
            {
                buff.m_isEffectDelayStart = true;
            }
        }
    }

    /// <summary>
    /// Immune carriers skip the effect entirely. Handlers that return false stop the popup text,
    /// icon and visual from being shown.
    /// </summary>
    private void UpdateSelfEffeect(BuffData buffObject)
    {
        // Immunity is keyed by clean type, the same value HandleCleanBuffByType matches and
        // HandleImmuneBuffByType registers.
        if (buffObject.m_carrierCreature != null && buffObject.m_buff != null && buffObject.m_carrierCreature.CheckImmune(buffObject.m_buff.m_nCleanType))
        {
            Debug.Log("免疫：" + buffObject.m_buff.m_nCleanType.ToString());
            return;
        }
        
        // Stays true for types whose handler returns nothing, and for types with no case here, so
        // their text, icon and visual still show.
        bool isUpdateEffect = true;
        switch (buffObject.m_buff.m_effectType)
        {
            // Attribute buffs received by sync (m_isRTPVP) change nothing locally.
            case (1):
                {
                    //不是3v3的扣血!（数据和主机都不扣血）
                    if(!buffObject.m_isRTPVP)
                        ModifyAttribute(buffObject);
                    break;
                }
            case (2):
                {
                    isUpdateEffect = this.BloodReturn(buffObject);
                    break;
                }
            case (3):
                {
                    isUpdateEffect = this.HandleSkillDamage(buffObject);
                    break;
                }
            case (4):
                {
                    // A synced trigger buff runs only with m_isPVPResurrect, which the
                    // two-argument AddSyncBuff sets.
                    if(!buffObject.m_isRTPVP || buffObject.m_isPVPResurrect)
                        HandleTriggerBuff(buffObject);
                    break;
                }
            case (5):
                {
                    ModifyModel(buffObject);
                    break;
                }
            case (6):
                {
                    ModifyAbsorb(buffObject);
                    break;
                }
            case (7):
                {
                    HandleSuperArmor(buffObject);
                    break;
                }
            case (8):
                {
                    HandleInvincible(buffObject);
                    break;
                }
            case (9):
                {
                    isUpdateEffect = HandleDizziness(buffObject);
                    break;
                }
            case (12):
                {
                    isUpdateEffect = HandleFrozen(buffObject);
                    break;
                }
            case (13):
                {
                    HandleReduceMoveSpeed(buffObject);
                    break;
                }
            case (14):
                {
                    HandleAddBloodReturnCoef(buffObject);
                    break;
                }
            case (26):
                {
                    this.HandleReduceBloodCoef(buffObject);
                    break;
                }
            case (10):
                {
                    this.HandleRage(buffObject);
                    break;
                }
            case (11):
                {
                    this.HandleGoldCoef(buffObject);
                    break;
                }
            case (15):
                {
                    this.HandleSuicide(buffObject);
                    break;
                }
            case (16):
                {
                    this.HandleCardAIDamage(buffObject);
                    break;
                }
            case (17):
                {
                    this.HandleCardAIAttributeDamge(buffObject);
                    break;
                }
            case (18):
                {
                    this.HandleResurrect(buffObject);
                    break;
                }
            case (19):
                {
                    this.HandleSuperArmorDamage(buffObject);
                    break;
                }
            case (20):
                {
                    this.HandleClensing(buffObject);
                    break;
                }
            case (21):
                {
                    this.HandelChangeShield(buffObject);
                    break;
                }
            case (22):
                {
                    this.HandleLargeSuperArmor(buffObject);
                    break;
                }
            case (23):
                {
                    this.HandleCleanBuffByID(buffObject);
                    break;
                }
            case (24):
                {
                    this.HandleCleanBuffByType(buffObject);
                    break;
                }    
            case (25):
                {
                    this.HandleImmuneBuffByType(buffObject);
                    break;
                }
        }
        //发布激怒时间
        PlayerRageSys.Instance.HandleBuffer(buffObject, isUpdateEffect);
        if (isUpdateEffect)
        {
            UpdateBuffEffectState(buffObject);
        }
    }
    
    /// <summary>
    /// Returns true with a probability of rate. A rate of 1 or more always passes, and a rate below
    /// 0 never does.
    /// </summary>
    private bool IsInRate(float rate)
    {
        float randomNum = UnityEngine.Random.Range(0.0f, 1.0f);
        if (randomNum <= rate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only carriers with PlayerData have a gold-drop coefficient; the buff value is added to it on
    /// each application.
    /// </summary>
    private void HandleGoldCoef(BuffData buffObject)
    {
        if (!(buffObject.m_carrierCreature.m_creatureData is PlayerData))
        {
            return;
        }
        PlayerData playerData = buffObject.m_carrierCreature.m_creatureData as PlayerData;
        playerData.AddDropGoldCoef(buffObject.m_buff.m_effectMiscValue1);
    }

    //处理激怒值
    private void HandleRage(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        if (!(buffObject.m_carrierCreature.m_creatureData is PlayerData))
            return;
        PlayerData playerData = (PlayerData)buffObject.m_carrierCreature.m_creatureData;
        switch (buffState)
        {
            case BuffState.BS_Buff:
                {
                    //1是常量
                    if (buffObject.m_buff.m_effectValueType == 1)
                    {
                        // A permanent, non-interval rage buff passes false to
                        // SetBuffConstantValue, and any other passes true. The value is
                        // m_effectMiscValue1 scaled by Constants.VALUE_RATIO.
                        if (buffObject.m_buff.m_duration == float.PositiveInfinity &&
                            buffObject.m_buff.m_intervalTime == 0)
                        {
                            playerData.m_rage.SetBuffConstantValue(
                                buffObject.m_buff.m_effectMiscValue1 * Constants.VALUE_RATIO, false);
                        }
                        else
                        {
                            playerData.m_rage.SetBuffConstantValue(
                                buffObject.m_buff.m_effectMiscValue1 * Constants.VALUE_RATIO, true);
                        }
                    }
                    else if (buffObject.m_buff.m_effectValueType == 0)
                    {
                        // Value type 0 adds a percentage through AddRagePersent instead; other
                        // value types do nothing.
                        playerData.m_rage.AddRagePersent(buffObject.m_buff.m_effectMiscValue1);
                    }
                }
                break;
            case BuffState.BS_DeBuff:
                // On removal only a permanent, non-interval rage buff resets the buff value; a
                // timed one leaves it.
                if(buffObject.m_buff.m_duration == float.PositiveInfinity&&
                    buffObject.m_buff.m_intervalTime == 0)
                playerData.m_rage.RestBuffVale();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows a buff's popup text over its carrier through a queued UI event. It then marks the
    /// BuffData, so interval buffs do not show the text again.
    /// </summary>
    private void UpdateText(BuffData buffObject)
    {
        if (buffObject.m_carrierCreature != null && !string.IsNullOrEmpty(buffObject.m_buff.m_text))
        {
            Creature carrierCreature = buffObject.m_carrierCreature;
            Creature targetCreature = buffObject.m_fromCreature;
            if (carrierCreature != null)
            {
                if (carrierCreature is CMonster || carrierCreature is CPlayerMonster || carrierCreature is CRTPVPPlayer)
                {
                    return;
                }
            }
            // Outside PVP, text for kind-1 buffs cast by the player is suppressed.
            if (GameState.GetGameType() != GameType.TYPE_PVP && targetCreature != null && targetCreature is CPlayer && buffObject.m_buff.m_buffkind == 1)
            {
                return;
            }
            BuffText buffText = new BuffText(buffObject.m_buff.m_buffkind, buffObject.m_buff.m_text, carrierCreature);
            // Sent with AddEvent, not AddEventNow, and the shown flag is set as soon as the
            // message is queued.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBuffTips, buffText, null);
            buffObject.m_isBufftextInit = true;
        }
    }

    /// <summary>
    /// Only the player shows icons. When a matching buff is already listed on the player, its icon
    /// timer is refreshed instead of creating a second icon.
    /// </summary>
    protected void UpdateIco(BuffData buffObject)
    {
        CBuff buff = buffObject.m_buff;
        if (string.IsNullOrEmpty(buff.m_buffico) || buff.m_buffIcoIsvisible == 0)
        {
            return;
        }
        if (buffObject.m_carrierCreature is CPlayer)
        {
            List<BuffData> buffList = buffObject.m_carrierCreature.m_initBuffList;

            // The carried list is scanned before AddToCreatureBuff records this buff, so a match
            // means an earlier copy already has an icon to refresh.
            for (int i = 0; i < buffList.Count; i++)
            {
                CBuff carriedBuff = buffList[i].m_buff;
                if (buff.m_id == carriedBuff.m_id && buff.ConditionsEquals(carriedBuff) &&
                    buff.m_fValidStartTime == carriedBuff.m_fValidStartTime)
                {
                    m_eventSys.AddEventNow(EEventType.BuffIconTimeRefresh, buff.m_id, null);
                    buffObject.m_buff.m_isInitBuffIcon = true;
                    return;
                }
            }
            m_eventSys.AddEventNow(EEventType.BuffIconInit, buffObject.m_buff, null);
            buffObject.m_buff.m_isInitBuffIcon = true;
        }
    }

    /// <summary>
    /// Particle target 0 attaches to the source and 3 to a pet. Anything else attaches to the
    /// target creature.
    /// </summary>
    protected void UpdateEffect(BuffData buffObject, bool show = true)
    {
        // When refreshing, AddBuff passes its isRTPVPAdd flag as show, so a synced buff's visual
        // is redrawn only on a sync add.
        if (buffObject.m_isRTPVP && !show)
            return;
        CBuff buff = buffObject.m_buff;
        List<BuffParticle> buffParticleList = buffObject.m_buff.m_buffParticleList;
        for (int i = 0; i < buffParticleList.Count; i++)
        {
            BuffParticle buffParticle = buffParticleList[i];
            Transform pathTransform = null;
            string name = buffParticle.m_name;
            Vector3 Pos = new Vector3(0f, 0f, 0f);
            Creature target = null;
            if (buffParticle.m_target == 0)
            {
                target = buffObject.m_fromCreature;
            }
            else if (buffParticle.m_target == 3)
            {
                // A pet visual goes on the source's pet when CheckPetEffectPosOnFromCreature says
                // so. Otherwise it goes on the carrier's pet when the carrier's rid is non-zero,
                // and on the source's pet as the last case.
                if (CheckPetEffectPosOnFromCreature(buffObject))
                {
                    target = GameTargetManager.CreateInstance().GetPet(buffObject.m_fromCreature.m_rid);
                }
                else if(buffObject.m_carrierCreature != null && buffObject.m_carrierCreature.m_rid != 0)
                {
                    target = GameTargetManager.CreateInstance().GetPet(buffObject.m_carrierCreature.m_rid);
                }
                else
                {
                    target = GameTargetManager.CreateInstance().GetPet(buffObject.m_fromCreature.m_rid);
                }
            }
            else
            {
                target = buffObject.m_targetCreature;
            }
            // With no target, or no current transform, nothing is attached and the init flags stay
            // unset, so an interval buff tries again on its next application.
            if (target != null && target.GetCurrentTransform() != null)
            {
                CGBTools.CaculateFxTaget(buffParticle.m_pos, target.GetCurrentTransform(),
                    buffParticle.m_boneName, out pathTransform, out Pos);
                if (name != "" && pathTransform != null)
                {
                    if (buff.m_effectType != (int) CBuffSys.BuffEffectType.BET_TriggerBuff)
                    {
                        AddFx(buffObject, name, buff.m_duration, pathTransform, Pos, buffParticle.m_pos);
                    }
                    else
                    {
                        // For trigger buffs, the visual uses the duration of the buff being
                        // triggered, and is skipped if the carrier is immune to that buff.
                        CBuff triggerBuff = new CBuff((int) buff.m_effectMiscValue1);
                        if (triggerBuff != null && !buffObject.m_carrierCreature.CheckImmune(triggerBuff.m_nCleanType))
                        {
                            AddFx(buffObject, name, triggerBuff.m_duration, pathTransform, Pos, buffParticle.m_pos);
                        }
                    }
                    buffObject.m_isBuffEffectStart = true;
                }
                // The init flag is set even when no particle was attached, so an interval buff
                // never retries.
                buff.m_isInitBuffFx = true;
                // Placing a visual clears m_isFxClearAfterDeath, the flag UpdateEfficientBuff sets
                // when an infinite buff's carrier dies.
                buff.m_isFxClearAfterDeath = false;
            }
        }
    }

    // 宠物buff特效挂到fromCreature身上
    private bool CheckPetEffectPosOnFromCreature(BuffData buffObject)
    {
        bool isPetEffectPosOnFromCreature = false;
        // True in real-time PVP when the source is a synced player or the local player. Also true
        // in PVP, TYPE_Snatch, TYPE_GuildWarBattle, TYPE_YunBiao and TYPE_Expedition when the
        // source is not the local player.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() &&
            (buffObject.m_fromCreature is CRTPVPPlayer || (buffObject.m_fromCreature != null && buffObject.m_fromCreature.m_rid == CAccMgr.Instance.RID)))
        {
            isPetEffectPosOnFromCreature = true;
        }
        else if (GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState)
        {
            if (buffObject.m_fromCreature.m_rid != CAccMgr.Instance.RID)
            {
                isPetEffectPosOnFromCreature = true;
            }
        }
        else if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            if (GameState.GetGameType() == GameType.TYPE_Snatch || GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_YunBiao|| GameState.GetGameType() == GameType.TYPE_Expedition)
            {
                if (buffObject.m_fromCreature.m_rid != CAccMgr.Instance.RID)
                {
                    isPetEffectPosOnFromCreature = true;
                }
            } 
        }
        return isPetEffectPosOnFromCreature;
    }
    
    /// <summary>
    /// Spawns one buff visual under parent at a local position and hides same-named instances. The
    /// visual's duration is handed to an AttackItemCtrl.
    /// </summary>
    private void AddFx(BuffData buffObj,string name, float time, Transform parent, Vector3 pos, int type)
    {
        // In 3v3 this visual is shown only if the buff asks for it.
        if (RealTimePVPSys.Instance.CheckIs3V3() && !buffObj.m_buff.m_showRTPVPBattleEffect)//3v3auto
        {
            return;
        }
        // The refresh event goes out before any early return below, so listeners hear of the buff
        // even when the asset fails to load.
        m_eventSys.AddEventNow(EEventType.BuffFxTimeRefresh, buffObj.m_buff.m_id, buffObj.m_carrierCreature);
        if (parent != null)
        {
            // Any existing instance with the same name under the parent is hidden first, so old
            // and new visuals don't both show.
            var transform = TortaDorUITools.GetTrans(parent, name);
            if (transform != null)
            {
                NGUITools.SetActive(transform.gameObject, false);
            }
        }
        GameObject Fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name,
            RessStorgeType.RST_Never);
        if (Fx == null || Fx.transform == null)
        {
            CDebug.LogError("Not Find buffFX" + name);
            return;
        }

        // A child named RoundAreaRandomFx gets that component, added if missing, and initialised
        // before the visual is placed.
        var trans = TortaDorUITools.GetTrans(Fx.transform, "RoundAreaRandomFx");
        if (trans != null)
        {
            var randomFx = TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(trans.gameObject);
            randomFx.Init();
        }

        Transform tempTransform = Fx.transform;
        tempTransform.parent = parent;
        tempTransform.localPosition = pos;
        tempTransform.localEulerAngles = Vector3.zero;
        var sameNameTrans = TortaDorUITools.GetTrans(parent, name);
        if (sameNameTrans != null)
        {
            NGUITools.SetActive(sameNameTrans.gameObject, false);
        }

        // Start-position visuals are detached after placement so they stay where they were spawned
        // and don't follow the creature.
        if (type == (int) BuffDisplayPos.BDP_PlayerStartPos)
        {
            tempTransform.parent = null;
        }

        Fx.SetActive(true);
        NGUITools.SetActive(Fx, true);
        // The component is looked for in children first, and one is added to the root only when
        // none exists. Init receives the carrier's fight logic, the duration, and the buff id as
        // its single passive skill id.
        AttackItemCtrl tempAttackItemCtrl = tempTransform.GetComponentInChildren<AttackItemCtrl>();

        if (tempAttackItemCtrl == null)
        {
            tempAttackItemCtrl = Fx.AddComponent<AttackItemCtrl>();
        }

        List<int> passiveSkillIDList = new List<int>();
        passiveSkillIDList.Add(buffObj.m_buff.m_id);
        tempAttackItemCtrl.Init(buffObj.m_carrierCreature.m_fightLogic, time, 0, 0, passiveSkillIDList, 0, false);
    }

    private void UpdateFriendsBuff(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        HandleArea(buffObject, BuffTargetType.BTT_Friends);
    }

    private void UpdateEnemyBuff(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        HandleArea(buffObject, BuffTargetType.BTT_Enemy);
    }

    /// <summary>
    /// Circle returns right away. Rectangle and sector fall out of the switch. None applies the
    /// buff to a single creature.
    /// </summary>
    private void HandleArea(BuffData buffObject, BuffTargetType targetType)
    {
        switch (buffObject.m_buff.m_buffArea.m_type)
        {
            default:
                break;
            case ((int) BuffAreaType.BAT_Circle):
                {
                    HandleCircleArea(buffObject, targetType);
                    return;
                }
            case ((int) BuffAreaType.BAT_Rectangle):
                {
                    HanldeRectangleArea(buffObject, targetType);
                    break;
                }
            case ((int) BuffAreaType.BAT_Sector):
                {
                    HandleSectorArea(buffObject, targetType);
                    break;
                }
            case ((int) BuffAreaType.BAT_None):
                {
                    //这里是对自己放BUFF时与3v3相关的处理
                    if (buffObject.m_targetCreature != null)
                    {
                        // These ids are HP-reducing buffs that must not be applied to the local
                        // player.
                        if (buffObject.m_buff.m_id == 250800 || buffObject.m_buff.m_id == 250802 ||
                            buffObject.m_buff.m_id == 250804)
                        {
                            //减血BUFF不添加给自己
                            if (buffObject.m_targetCreature.m_rid == CAccMgr.Instance.RID)
                                return;
                        }
                        // In 3v3 the target must be outside a safe area; in other modes it always
                        // gets the buff.
                        if (RealTimePVPSys.Instance.CheckIs3V3())
                        {
                            if (!RealTimePVPSys.Instance.m_data.CheckIsInSafeArea(buffObject.m_targetCreature.m_rid))
                            {
                                AddTempBuff(buffObject, buffObject.m_targetCreature.gameObject);
                            }
                        }
                        else
                        {
                            AddTempBuff(buffObject, buffObject.m_targetCreature.gameObject);
                        }
                    }
                    else
                    {
                        // With no target creature the buff goes to its carrier; with neither,
                        // nothing happens.
                        if (buffObject.m_carrierCreature != null)
                        {
                            AddTempBuff(buffObject, buffObject.m_carrierCreature.gameObject);
                        }
                    }

                    return;
                }
        }
    }

    /// <summary>
    /// Applies the buff to every target inside the radius, measured in 2D on the ground plane. In
    /// real-time PVP every target counts. One randomly chosen target keeps all visuals, while the
    /// others drop source- and self-targeted particles so the visual isn't duplicated.
    /// </summary>
    private void HandleCircleArea(BuffData buffObject, BuffTargetType targetType)
    {
        if (buffObject == null || buffObject.m_buff == null)
        {
            return;
        }
        List<GameObject> targetObjects = GetCurrentTargetList(buffObject, targetType);
        Transform centerObjectTransform = null;
        // The centre is the effect transform for effect-centred buffs, and the current transform
        // when there is no source. Otherwise it is the source creature's transform.
        if (buffObject.m_centerType == BuffData.EnumCenterType.ECT_EffectCenter)
        {
            centerObjectTransform = buffObject.m_currentTrans;
        }
        else if (buffObject.m_fromCreature == null && buffObject.m_currentTrans != null)
        {
            centerObjectTransform = buffObject.m_currentTrans;
        }
        else if (buffObject.m_fromCreature != null && buffObject.m_fromCreature != null)
        {
            centerObjectTransform = buffObject.m_fromCreature.transform;
        }

        if (centerObjectTransform == null)
        {
            return;
        }
        List<GameObject> inRadiusList = new List<GameObject>();
        for (int i = 0; i < targetObjects.Count; i++)
        {
            if (targetObjects[i] == null || targetObjects[i].transform == null)
            {
                continue;
            }
            float distance = TortaDorTools.Get2DDistance(targetObjects[i].transform.position,
                centerObjectTransform.position, TortaDorTools.AxleType.y);
            // m_areaattr.x is the radius, and the test is strict. Example: radius 3 takes a target
            // at 2.9 but not one at exactly 3.0.
            if (distance < buffObject.m_buff.m_buffArea.m_areaattr.x||buffObject.m_isRTPVP)
            {
                inRadiusList.Add(targetObjects[i]);
            }
        }
        int randomNum = 0;
        if (inRadiusList.Count != 0)
        {
            // Random.Range with ints excludes its upper bound, so for three targets randomNum is
            // 0, 1 or 2, always a valid index. With no targets it stays 0 and the loop below does
            // not run.
            randomNum = UnityEngine.Random.Range(0, inRadiusList.Count);	
        }

        for (int i = 0; i < inRadiusList.Count; i++)
        {
            if (i == randomNum)
            {
                // Every target gets isAreaEffect; only the targets not chosen also get isClearFx.
                AddTempBuff(buffObject, inRadiusList[i], true);
            }
            else
            {
                AddTempBuff(buffObject, inRadiusList[i], true, true);
            }
        }
        // A non-trigger area buff is spent once it has been spread, so the source buff is removed.
        if (buffObject.m_buff.m_effectType != (int) CBuffSys.BuffEffectType.BET_TriggerBuff)
        {
            RemoveBuff(buffObject);
        }
    }

    /// <summary>
    /// The rectangle starts at the carrier, is w wide and h deep in front of it, and is extended by
    /// each target's controller radius.
    /// </summary>
    private void HanldeRectangleArea(BuffData buffObject, BuffTargetType targetType)
    {
        float w = buffObject.m_buff.m_buffArea.m_areaattr.x;
        float h = buffObject.m_buff.m_buffArea.m_areaattr.y;
        Quaternion rotate = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.rotation;
        // The near edge runs through the carrier's position, w/2 to each side across its facing.
        // Example: w 4 puts the corners 2 units left and right.
        Vector3 LeftTopPos = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.position +
                             rotate * Vector3.left * w * 0.5f;
        Vector3 RightTopPos = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.position +
                              rotate * Vector3.right * w * 0.5f;
        List<GameObject> targetObjects = GetCurrentTargetList(buffObject, targetType);
        for (int i = 0; i < targetObjects.Count; i++)
        {
            CharacterController characterController = targetObjects[i].GetComponent<CharacterController>();
            float targetOffset = 0.0f;
            if (characterController != null)
            {
                // The far edge moves out by the target's controller radius times its z scale.
                // Example: radius 0.5 at scale 2 adds 1 to the depth h.
                targetOffset = characterController.radius * (targetObjects[i].transform.localScale.z);
            }
            Vector3 leftBottomPos = LeftTopPos + rotate * Vector3.forward * (h + targetOffset);
            Vector3 rightBottomPos = RightTopPos + rotate * Vector3.forward * (h + targetOffset);
            bool isIn = buffObject.m_carrierCreature.m_fightLogic.isINRect(targetObjects[i].transform.position,
                leftBottomPos, rightBottomPos, RightTopPos, LeftTopPos);
            // In real-time PVP every listed target gets the buff, inside the rectangle or not.
            if (isIn||buffObject.m_isRTPVP)
            {
                AddTempBuff(buffObject, targetObjects[i],true);
            }
        }
        if (buffObject.m_buff.m_effectType != (int) CBuffSys.BuffEffectType.BET_TriggerBuff)
        {
            RemoveBuff(buffObject);
        }
    }

    /// <summary>
    /// A target is inside the sector if it lies within the radius and within an angle of y either
    /// side of facing. The full arc is therefore 2y.
    /// </summary>
    private void HandleSectorArea(BuffData buffObject, BuffTargetType targetType)
    {
        float radius = buffObject.m_buff.m_buffArea.m_areaattr.x;
        float angle = buffObject.m_buff.m_buffArea.m_areaattr.y;
        List<GameObject> targetObjects = GetCurrentTargetList(buffObject, targetType);
        for (int i = 0; i < targetObjects.Count; i++)
        {
            float dis = Vector3.Magnitude(targetObjects[i].transform.position -
                                          buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.transform.position);
            if (dis < radius)
            {
                Vector3 direction = targetObjects[i].transform.position -
                                    buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.transform.position;
                Vector3 forward = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.forward;
                float angleBeatween = Vector3.Angle(direction, forward);
                // Vector3.Angle returns 0 to 180, so a y of 180 or more covers the whole circle
                // inside the radius. Example: y 45 accepts a target 30 degrees off facing and
                // rejects one at 50.
                if (angleBeatween < angle)
                {
                    AddTempBuff(buffObject, targetObjects[i], true);
                }
            }else if (buffObject.m_isRTPVP)
            {
                // In real-time PVP, targets beyond the radius are accepted too, while those inside
                // it still need the angle test.
                AddTempBuff(buffObject, targetObjects[i],true);
            }
        }
        if (buffObject.m_buff.m_effectType != (int) CBuffSys.BuffEffectType.BET_TriggerBuff)
        {
            RemoveBuff(buffObject);
        }
    }

    /// <summary>
    /// An effect buff is copied as a self-targeted, always-active temporary buff on the target, and
    /// the source buff is removed. A trigger buff instead places its sub-buffs on the target as
    /// waiting buffs.
    /// </summary>
    private void AddTempBuff(BuffData buffObject, GameObject target, bool isAreaEffect = false, bool isClearFx = false, int index = -1)
    {
        // target must carry a Creature component; the BuffData built below uses it as both carrier
        // and target.
        Creature targetCreature = target.GetComponent<Creature>();
        switch ((BuffEffectType) buffObject.m_buff.m_effectType)
        {
            //效果型BUFF，考虑是否配制TempBuff
            default:
            {
                // The new CBuff is made self-targeted, always active and temporary, with both
                // timers at zero, so UpdateEfficientBuff treats it as a fresh buff on the target.
                CBuff triggerBuff = new CBuff(buffObject.m_buff);
                triggerBuff.m_effectTarget = 0;
                triggerBuff.ResetCondition(BuffConditionType.BCT_BuffEffect, 0);
                triggerBuff.m_isTempBuff = true;
                triggerBuff.m_intervalStartTime = 0;
                triggerBuff.m_startTime = 0;
                if (isAreaEffect && isClearFx)
                {
                    List<BuffParticle> buffParticleList = triggerBuff.m_buffParticleList;
                    for (int j = 0; j < buffParticleList.Count; j++)
                    {
                        // The loop steps back after each removal so the shifted element is still
                        // checked.
                        if (buffParticleList[j].m_target == 1 || buffParticleList[j].m_target == 0)
                        {
                            buffParticleList.Remove(buffParticleList[j]);
                            j--;
                        }
                    }
                }
                // UpdateSourceType runs on the source before its source type is copied onto the
                // new buff.
                buffObject.UpdateSourceType();
                BuffData triggerBuffData = new BuffData(targetCreature, targetCreature, triggerBuff, buffObject.m_carrierCreature,
                    buffObject.m_causeType, buffObject.m_causeID, buffObject.m_isRTPVP);
                triggerBuffData.SetClientKey(buffObject.m_clientKey);
                triggerBuffData.m_noEffect = buffObject.m_noEffect;
                triggerBuffData.SetSourceType(buffObject.m_eSourceType);
                // The source is removed before the copy is added. In an area spread, later calls
                // for other targets find it already gone and remove nothing.
                RemoveBuff(buffObject);
                AddBuff(triggerBuffData);
                break;
            }
            case (BuffEffectType.BET_TriggerBuff):
            {
                List<int> subBuffIdList = new List<int>();
                subBuffIdList.Add((int) buffObject.m_buff.m_effectMiscValue1);
                // Sub-buff ids are m_effectMiscValue1 cast to int, followed by every id in
                // m_effectmiscOtherValue.
                subBuffIdList.AddRange(buffObject.m_buff.m_effectmiscOtherValue);
                foreach (int triggerBuffId in subBuffIdList)
                {
                    CBuff triggerBuff = new CBuff(triggerBuffId);
                    if (!NullUtil.IsNull(triggerBuff))
                    {
                        buffObject.UpdateSourceType();
                        BuffData triggerBuffData = new BuffData(targetCreature, targetCreature, triggerBuff, buffObject.m_carrierCreature,
                            BuffCauseType.Trigger, buffObject.m_causeID, buffObject.m_isRTPVP);
                        triggerBuffData.SetClientKey(buffObject.m_clientKey);
                        triggerBuffData.m_noEffect = buffObject.m_noEffect;
                        triggerBuffData.SetSourceType(buffObject.m_eSourceType);
                        // Sub-buffs are marked Trigger and go straight onto the target's waiting
                        // list, with no cooldown or weapon check.
                        AddNotActiveBuff(triggerBuffData);
                    }
                }
                // A trigger buff with an interval stays active so it can fire again on the next
                // tick.
                if (buffObject.m_buff.m_intervalTime == 0.0f)
                {
                    RemoveBuff(buffObject);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 获取当前技能的目标列表
    /// </summary>
    private List<GameObject> GetCurrentTargetList(BuffData obj, BuffTargetType targetType)
    {
        List<GameObject> targetLs = new List<GameObject>();
        // Real-time PVP chooses lists by whether the source is the local player. The local
        // player's enemies are the enemy list plus monsters, anyone else's enemies are the friend
        // list, and friends mirror that.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            switch (targetType)
            {
                case (BuffTargetType.BTT_Enemy):
                {
                    if (obj.m_fromCreature.m_rid == CAccMgr.Instance.RID)
                    {
                        targetLs = RealTimePVPSys.Instance.m_data.GetEnemyGBLs(false);
                        targetLs.AddRange(RealTimePVPSys.Instance.m_monsterMgr.GetMonsterObjectList());
                    }
                    else
                    {
                        targetLs = RealTimePVPSys.Instance.m_data.GetFriendGBLs(false);
                    }

                    break;
                }
                case (BuffTargetType.BTT_Friends):
                {
                    if (obj.m_fromCreature.m_rid == CAccMgr.Instance.RID)
                    {
                        targetLs = RealTimePVPSys.Instance.m_data.GetFriendGBLs(false);
                    }
                    else
                    {
                        targetLs = RealTimePVPSys.Instance.m_data.GetEnemyGBLs(false);
                        targetLs.AddRange(RealTimePVPSys.Instance.m_monsterMgr.GetMonsterObjectList());
                    }

                    break;
                }
                case (BuffTargetType.BTT_AllCreature):
                {
                    targetLs = RealTimePVPSys.Instance.m_data.GetAllGBLs(false);
                    targetLs.AddRange(RealTimePVPSys.Instance.m_monsterMgr.GetMonsterObjectList());
                    break;
                }
            }
            // These lists bypass SelectBuffTarget, so breakables and traps stay in them.
            return targetLs;
        }
        if (obj.m_carrierCreature != null && obj.m_carrierCreature.m_fightLogic != null)
        {
            // Outside real-time PVP, the carrier's camp decides through GetTargetType which target
            // lists are read.
            int tempType = GetTargetType(obj.m_carrierCreature.m_fightLogic, targetType);
            switch (tempType)
            {
                case (0):
                {
                    break;
                }
                case (1):
                {
                    targetLs.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
                    break;
                }
                case (2):
                {
                    targetLs.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
                    break;
                }
                case (3):
                {
                    targetLs.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
                    targetLs.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
                    break;
                }
            }
        }
        else if (obj.m_carrierCreature == null && obj.m_currentTrans != null && !(obj.m_targetCreature is CPlayer))
        {

            // With no carrier, a transform-centred buff whose target is not the player searches
            // players; every other case searches monsters.
            targetLs.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
        }
        else
        {
            targetLs.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
        }
        targetLs = SelectBuffTarget(targetLs);
        return targetLs;
    }
    

    //过滤掉不接受BUFF影响的目标
    private List<GameObject> SelectBuffTarget(List<GameObject> targetList)
    {
        // Removes breakables and traps from the passed list in place, stepping i back after each
        // removal, and returns that same list.
        for (int i = 0; i < targetList.Count; i++)
        {
            Creature creature = targetList[i].GetComponent<Creature>();
            if (creature is CBroken || creature is CTrapCreature)
            {
                targetList.Remove(targetList[i]);
                i--;
            }
        }
        return targetList;
    }

    /// <summary>
    /// Returns 0 for no targets, 1 for monsters, 2 for players and 3 for both. Camp 0 counts
    /// everyone as an enemy and no one as a friend.
    /// </summary>
    private int GetTargetType(FightLogic fightlogic, BuffTargetType targetType)
    {
        int tempType = 0;
        switch (targetType)
        {
            case (BuffTargetType.BTT_Enemy):
                {
                    if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Enemy)
                    {
                        tempType = 2;
                    }
                    else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Player)
                    {
                        tempType = 1;
                    }
                    else if (fightlogic.m_currentCampType == 0)
                    {
                        tempType = 3;
                    }
                    break;
                }
            case (BuffTargetType.BTT_Friends):
                {
                    if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Player)
                    {
                        tempType = 2;
                    }
                    else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Enemy)
                    {
                        tempType = 1;
                    }
                    else if (fightlogic.m_currentCampType == 0)
                    {
                        tempType = 0;
                    }
                    break;
                }
            case (BuffTargetType.BTT_AllCreature):
                {
                    tempType = 3;
                    break;
                }
        }
        return tempType;
    }

    /// <summary>
    /// Removes every buff of kind 1 from the carrier, walking backwards through the list.
    /// </summary>
    private void HandleClensing(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
    {
        Creature carriedCreature = buffData.m_carrierCreature;
        // The bounds checks guard the index because RemoveCurrentBuff shrinks this list during the
        // walk.
        for (int j = carriedCreature.m_initBuffList.Count - 1;j >= 0 && j < carriedCreature.m_initBuffList.Count && carriedCreature.m_initBuffList.Count > 0; j--)
        {
            if (carriedCreature.m_initBuffList[j].m_buff.m_buffkind == 1)
            {
                // RemoveCurrentBuff sends no icon-clear event, so it is sent here by buff id
                // before each removal.
                m_eventSys.AddEventNow(EEventType.BuffIconClear, carriedCreature.m_initBuffList[j].m_buff.m_id, null);
                RemoveCurrentBuff(carriedCreature.m_initBuffList[j]);
            }
        }
    }
    
    /// <summary>
    /// Removes every carried buff whose id equals m_effectMiscValue1, clearing its icon first.
    /// </summary>
    private void HandleCleanBuffByID(BuffData buffData)
    {
        Creature carriedCreature = buffData.m_carrierCreature;
        for (int j = carriedCreature.m_initBuffList.Count - 1;j >= 0 && j < carriedCreature.m_initBuffList.Count && carriedCreature.m_initBuffList.Count > 0; j--)
        {
            if (carriedCreature.m_initBuffList[j].m_buff.m_id == buffData.m_buff.m_effectMiscValue1)
            {
                m_eventSys.AddEventNow(EEventType.BuffIconClear, carriedCreature.m_initBuffList[j].m_buff.m_id, null);
                RemoveCurrentBuff(carriedCreature.m_initBuffList[j]);
            }
        }
    }

    private void HandleCleanBuffByType(BuffData buffData)
    {
        // Clean type 0 counts as none, so nothing is removed.
        if (buffData.m_buff.m_effectMiscValue1 == 0)
        {
            return;
        }
        
        Creature carriedCreature = buffData.m_carrierCreature;
        for (int j = carriedCreature.m_initBuffList.Count - 1;j >= 0 && j < carriedCreature.m_initBuffList.Count && carriedCreature.m_initBuffList.Count > 0; j--)
        {
            if (carriedCreature.m_initBuffList[j].m_buff.m_nCleanType == buffData.m_buff.m_effectMiscValue1)
            {
                m_eventSys.AddEventNow(EEventType.BuffIconClear, carriedCreature.m_initBuffList[j].m_buff.m_id, null);
                RemoveCurrentBuff(carriedCreature.m_initBuffList[j]);
            }
        }
    }

    /// <summary>
    /// Clears existing buffs of the clean type, then registers that type as immune on the carrier,
    /// so UpdateSelfEffeect refuses later buffs of it. Only BS_Buff does anything.
    /// </summary>
    private void HandleImmuneBuffByType(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
    {
        Creature carriedCreature = buffData.m_carrierCreature;
        
        if(buffState == BuffState.BS_Buff)
        {
            HandleCleanBuffByType(buffData);
            carriedCreature.AddImmuneType(buffData);
        }
    }
    
    private void HandleSuperArmorDamage(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
    {
        CreatureData creatureData = buffData.m_carrierCreature.m_creatureData;
        switch (buffstate)
        {
            case (BuffState.BS_Buff):
                {
                    //值类型
                    if (buffData.m_buff.m_effectValueType == 1 && buffData.m_carrierCreature is CPlayer)
                    {
                        // For a player with value type 1, the super-armor damage value is set, not
                        // added, to m_effectMiscValue1 times Constants.VALUE_RATIO. A second such
                        // buff therefore replaces the first.
                        buffData.m_carrierCreature.m_creatureData.m_paBodyDamage.m_buffEffecValue =
                            buffData.m_buff.m_effectMiscValue1 * Constants.VALUE_RATIO;
                    }else if (buffData.m_buff.m_effectValueType == 0 && buffData.m_carrierCreature is CMonster)
                    {
                        MonsterData data = buffData.m_carrierCreature.m_creatureData as MonsterData;
                        // For a monster with value type 0, the current super-armor value is
                        // multiplied by the buff value on each application. Example: 200 with 0.5
                        // becomes 100. A value already at or below 0 is left alone.
                        if(data.m_currentPABodyValue <= 0)
                        {
                            return;
                        }
                        CMonster monster = buffData.m_carrierCreature as CMonster;
                        monster.SetCurrentPABodyValue(data.m_currentPABodyValue * buffData.m_buff.m_effectMiscValue1);
                        
                    }
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    // Removal resets only the player case.
                    if (buffData.m_buff.m_effectValueType == 1 && buffData.m_carrierCreature is CPlayer)
                    {
                        buffData.m_carrierCreature.m_creatureData.m_paBodyDamage.m_buffEffecValue = 0;
                    }
                    break;
                }
        }
    }
    
    /// <summary>
    /// A value type of 1 adds a flat amount to max HP. Any other value type scales max HP. On
    /// removal, the shield is clamped down to what the carrier's other active shield buffs still
    /// allow.
    /// </summary>
    private void HandelChangeShield(BuffData buffData, BuffState buffState = BuffState.BS_Buff, AttrChangeType changeType = AttrChangeType.None)
    {
        // The source is required because its rid is recorded with each shield change.
        if (buffData == null || buffData.m_carrierCreature == null || buffData.m_fromCreature == null || 
            buffData.m_buff == null || buffData.m_carrierCreature.m_creatureData == null)
        {
            return;
        }
        CreatureData creatureData = buffData.m_carrierCreature.m_creatureData;

        double effectValue = 0;
        
        if (buffData.m_buff.m_effectValueType == 1)
        {
            // Example: max HP 1000 with value type 1 and value 200 gives 1200; value type 0 with
            // 0.3 gives 300.
            effectValue = creatureData.m_maxHP.m_totalValue + buffData.m_buff.m_effectMiscValue1;
        }
        else
        {
            effectValue = creatureData.m_maxHP.m_totalValue * buffData.m_buff.m_effectMiscValue1;
        }
        switch (buffState)
        {
            case (BuffState.BS_Buff):
            {
                // m_buffState marks that the shield applied; both the removal clamp and
                // CaculateLeftMaxShield read it.
                buffData.m_buffState = true;
                creatureData.AddAttrValue(CreatureAttributeType.ShieldValue,
                    CreatureAttributeValueType.BuffEffect, effectValue, changeType,
                    buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                break;
            }
            case (BuffState.BS_DeBuff):
            {
                // Only a shield that applied is clamped, and the clamp only lowers the current
                // shield to the cap; it never raises it.
                if (buffData.m_buffState)
                {
                    double currentShiled = creatureData.GetAttrValue(CreatureAttributeType.ShieldValue,
                        CreatureAttributeValueType.BuffEffect);
                    double maxValue = this.CaculateLeftMaxShield(buffData);
                    if (currentShiled> maxValue)
                    {
                          creatureData.SetAttrValue(CreatureAttributeType.ShieldValue,
                            CreatureAttributeValueType.BuffEffect, maxValue,
                            changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid,
                            buffData.m_carrierCreature.m_rid, null);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Sums the shield each of the carrier's other active shield buffs would give. This buff is
    /// excluded.
    /// </summary>
    private double CaculateLeftMaxShield(BuffData buffData)
    {
        long maxValue = 0;
        if (buffData.m_carrierCreature != null)
        {
            List<BuffData> creatureBuffList = buffData.m_carrierCreature.m_initBuffList;
            // Example: two other shields of value type 0 at 0.2 and 0.1, on max HP 1000, give a
            // cap of 300.
            for (int i = creatureBuffList.Count - 1; i >= 0; i--)
            {
                if (creatureBuffList[i] != buffData && creatureBuffList[i].m_buffState && creatureBuffList[i].m_buff.m_effectType == 21)
                {   
                    if (creatureBuffList[i].m_buff.m_effectValueType == 1)
                    {
                        maxValue += (long)buffData.m_carrierCreature.m_creatureData.m_maxHP.m_totalValue +
                                    (long)creatureBuffList[i].m_buff.m_effectMiscValue1;
                    }
                    else
                    {
                        maxValue += (long)(buffData.m_carrierCreature.m_creatureData.m_maxHP.m_totalValue *
                                           creatureBuffList[i].m_buff.m_effectMiscValue1);
                    }
                }
            }
        }
        return maxValue;
    }
    
    /// <summary>
    /// While the flag is set, AddBuff refuses self-targeted stun, freeze and slow, and
    /// UpdataSelfBuff removes them on this carrier.
    /// </summary>
    private void HandleLargeSuperArmor(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
    {
        Creature carriedCreature = buffData.m_carrierCreature;
        if (carriedCreature != null)
        {
            switch (buffState)
            {
                case (BuffState.BS_Buff):
                    {
                        carriedCreature.LargeSuperArmor = true;
                        buffData.m_buffState = true;
                        break;

                    }
                case (BuffState.BS_DeBuff):
                    {
                        if (buffData.m_buffState)
                        {
                            carriedCreature.LargeSuperArmor = false;
                        }
                        break;
                    }
            }
        }
    }
    
    /// <summary>
    /// Revives the carrier with m_effectMiscValue1, then refreshes the HP display. In PVP this goes
    /// by team, in guild-war battle by player or monster, and otherwise to the player's bar.
    /// </summary>
    private void HandleResurrect(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
    {
        switch (buffstate)
        {
            case (BuffState.BS_Buff):
                {
                    Creature creature = buffData.m_carrierCreature;
                    if (creature != null)
                    {
                        creature.HandleBuffResurrect(buffData.m_buff.m_effectMiscValue1, true);
                        if (GameState.GetGameType() == GameType.TYPE_PVP)
                        {
                            if (creature.m_fightLogic.m_PVPTeamID == PVPTeam.self)
                            {
                                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                            }
                            else if (creature.m_fightLogic.m_PVPTeamID == PVPTeam.enemy)
                            {
                                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHPBuff);
                            }
                        }
						else if ( GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
						{
							if(	buffData.m_carrierCreature is CPlayer)
							{
                                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
							}
							else
							{
								EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerMonsterHP, buffData.m_carrierCreature);
							}
						}
                        else
                        {
                            EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// On apply, the value is 1 + v. On removal, it is -(1 + v), so the two cancel out.
    /// Example: v = 0.2 adds 1.2, then removal adds -1.2.
    /// </summary>
    private void HandleCardAIDamage(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
    {
        float value = 0f;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    value = 1 + buffData.m_buff.m_effectMiscValue1;
                    buffData.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffData.m_buffState)
                    {
                        value = (1 + buffData.m_buff.m_effectMiscValue1)*-1;
                    }
                    break;
                }
        }
        // Removing a buff that never applied adds 0, which changes nothing.
        buffData.m_carrierCreature.m_creatureData.AddAttrValue(CreatureAttributeType.CardBuffDamage,
            CreatureAttributeValueType.BuffEffect, value, AttrChangeType.Buff,
            buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
    }

    /// <summary>
    /// Adds the buff value times each stat's card-weapon part to max HP, physical attack, both
    /// defences, hit, dodge and crit. Example: a card-weapon attack of 500 and value 0.1 add 50.
    /// </summary>
    private void HandleCardAIAttributeDamge(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
    {
        float value = buffData.m_buff.m_effectMiscValue1;
        CreatureData creatureData = buffData.m_carrierCreature.m_creatureData;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    creatureData.AddAttrValue(CreatureAttributeType.MaxHP,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_maxHP.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.PhysicalAttack,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_physicalAttack.m_cardWeaponAttrbuteValue * value,
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.PhysicalDefense,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_physicalDefense.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.MagicDefense,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_magicDefense.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.Hit,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_hit.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.Dodge,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_dodge.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.AddAttrValue(CreatureAttributeType.Crit,
                        CreatureAttributeValueType.BuffEffect, creatureData.m_crit.m_cardWeaponAttrbuteValue * value, 
                        AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    // Removal sets the buff part of each of the seven attributes to 0 instead of
                    // subtracting this buff's amount.
                    creatureData.SetAttrValue(CreatureAttributeType.MaxHP,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.PhysicalAttack,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.PhysicalDefense,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.MagicDefense,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.Hit,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.Dodge,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    creatureData.SetAttrValue(CreatureAttributeType.Crit,
                        CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    break;
                }
        }
    }
    
    /// <summary>
    /// Kills the carrier, except a monster during monster standby, and never locally in real-time
    /// PVP.
    /// </summary>
    private void HandleSuicide(BuffData buffObject)
    {
        if (buffObject.m_carrierCreature is CMonster && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy) 
            return;
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            buffObject.m_carrierCreature.HandleDeath();
        }
    }
    
    // 技能伤害
    private bool HandleSkillDamage(BuffData buffObject)
    {
        // Returning false also stops UpdateSelfEffeect from showing text, icon and visual. Blocked
        // carriers are: invincible ones, the player while isInPeerless, monsters in standby, world
        // boss or guild city attack, and real-time PVE monsters.
        if (buffObject.m_carrierCreature.GetInvincilbe() || 
            (buffObject.m_carrierCreature is CPlayer && isInPeerless) ||
            (buffObject.m_carrierCreature is CMonster && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy) ||
            (GameState.GetGameType() == GameType.TYPE_WorldBoss && buffObject.m_carrierCreature is CMonster) ||
            (GameState.GetGameType() == GameType.TYPE_GuildAttackCity && buffObject.m_carrierCreature is CMonster) ||
            (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVE() && buffObject.m_carrierCreature is CRTMonster))
        {
            return false;
        }

        // True when the source is a CPlayer or CCardCreture. The two activity checks below refuse
        // damage from such a source only in the matching activity and damage type.
        Func<bool> isPlayerOrCardFunc = () =>
        {
            if (buffObject.m_fromCreature != null && (buffObject.m_fromCreature is CPlayer || buffObject.m_fromCreature is CCardCreture))
            {
                return true;
            }
            return false;
        };
        
        // 因为客户端配置的怪自动攻击玩家，所以活动1和活动2需要有该特殊要求
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl &&
            GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_type == 3 && 
            EquipSys.Instance.GetCurrentDamageType() == 1 &&
            isPlayerOrCardFunc())
        {
            return false;
        }
        
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl &&
            GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_type == 4 && 
            EquipSys.Instance.GetCurrentDamageType() == 0 &&
            isPlayerOrCardFunc())
        {
            return false;
        }
        
        //玩家战前选择界面不允许收到伤害
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.rtpvp_ui_window, ""))
        {
            return false;
        }
        //切屏时战斗表演消息
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
        {
            // In the PVP state, any level state other than normal takes no buff damage.
            return false;
        }
        // Damage is computed, and its popup raised, before the level-complete check zeroes it for
        // the player, so the popup can still appear.
        long T_value = CaculateDamageValue(buffObject);
        // 如果玩家已死亡胜利，则不扣血
        if (buffObject.m_carrierCreature is CPlayer && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            T_value = 0;
        }
        buffObject.m_carrierCreature.m_creatureData.MinusAttrValue(CreatureAttributeType.CurrentHP,
            CreatureAttributeValueType.Total, T_value, AttrChangeType.Buff, 
            buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
        buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);
        // Death runs locally only outside real-time PVP and world boss.
        if (buffObject.m_carrierCreature.m_creatureData.m_currentHP <= 0 && 
            !RealTimePVPSys.Instance.CheckIsRTPVPState() && 
            GameState.GetGameType() != GameType.TYPE_WorldBoss)
        {
            buffObject.m_carrierCreature.HandleDeath();
        }
        UpdateUIHp(buffObject, T_value);
        return true;
    }
    
    /// <summary>
    /// Value type 1 is flat: lv*e0 + e1. Otherwise the damage is
    /// attack*(lv*e0+e1)*(1-def)*crit*random*(1+refine) - parry. A collapsed target takes double
    /// damage.
    /// </summary>
    private long CaculateDamageValue(BuffData obj)
    {
        //卡牌AI的伤害不计算
        if (obj.m_carrierCreature is CCardCreture)
            return 0;
        if (obj.m_buff.m_effectValueType == 1)
        {
            // Example: skill level 3, e0 10 and e1 20 give 50 flat damage. This branch does not
            // cap it at current HP.
            float damage = obj.m_buff.m_skillLevel * obj.m_buff.m_effectMiscValue0 +
                           obj.m_buff.m_effectMiscValue1;

            CreatureData m_currentCreatureData = obj.m_carrierCreature.m_creatureData;
            Action showHPValues = () =>
            {
                long realDamage = (long) damage;
                bool isCritical = false;
                DamagePopup data = new DamagePopup(realDamage ,
                    isCritical, m_currentCreatureData is MonsterData, obj.m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Collapse, false, 0,
                    true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, obj.m_carrierCreature, data);
            };
            // In real-time PVP the popup shows only when the source or carrier is a CPlayer;
            // elsewhere every carrier except a trap shows it.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                if ((obj.m_fromCreature is CPlayer) || (obj.m_carrierCreature is CPlayer))
                {
                    showHPValues();
                }
            }
            else if (!(obj.m_carrierCreature is CTrapCreature))
            {
                showHPValues();
            }
            return (long)damage;
        }
        else//常规伤害
        {
            /* 伤害
                伤害 = 攻击值 * 技能倍数 * (1 - 防御系数) * 暴击系数 * 波动系数
                攻击值 = 攻击方的“物理攻击”或“魔法攻击”           技能倍数 = lv* effect0 + effect1
                防御系数 = 受击方的“物理防御”或“魔法防御”  等级系数公式：防御/(防御*腰子+垫脚)
                暴击 = 1 或 2  暴击系数 =
                随机数 0.95 - 1.05 波动系数 =
            */

            CreatureData fromeCreatureData = obj.m_fromCreature.m_creatureData;
            CreatureData currentCreatureData = obj.m_carrierCreature.m_creatureData;
            CBuff buff = obj.m_buff;

            float casterLevelCorrect = 0;
            float controllerLevelCorrect = 0;
            ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

            // The level-correction table is looked up by the caster's level minus the target's
            // level. The coefficient in the table is given in percent.
            int levelCorrect = fromeCreatureData.m_level - currentCreatureData.m_level;
            zenrelin.ResLevelCorrect correct =
                (zenrelin.ResLevelCorrect) resSys.GetEntry<zenrelin.ResLevelCorrectList>(levelCorrect);
            // Example: a table coef of 10 gives refine 0.1, which adds 0.1 to crit chance and
            // scales damage by 1.1.
            float refine = (float) correct.coef*0.01f;
            // Holds the caster's physical attack for both damage types; the damage type below
            // switches only the defence used.
            casterLevelCorrect = fromeCreatureData.m_physicalAttack.m_totalValue;
            // The local equipment's damage type picks the defence: 0 uses physical defence, and
            // anything else uses magic defence.
            if (EquipSys.Instance.GetCurrentDamageType() == 0)
            {
                controllerLevelCorrect = GetOffDamageCoef(currentCreatureData.m_physicalDefense.m_totalValue ,
                    currentCreatureData.m_level, true);
            }
            else
            {
                controllerLevelCorrect = GetOffDamageCoef( currentCreatureData.m_magicDefense.m_totalValue ,
                    currentCreatureData.m_level, false);
            }
            float basicDamageValue = GetBasicDamageValue(casterLevelCorrect, buff.m_effectMiscValue0,
                buff.m_effectMiscValue1, buff.m_skillLevel, controllerLevelCorrect);
            float critValue = GetCrit(fromeCreatureData.m_crit.m_totalValue, fromeCreatureData.m_level, refine);
            float randomValue = GetRandomValue();
            // Example: basic 160, crit 2, random 1.0, refine 0.1 and parry 20 give 160*2*1*1.1 -
            // 20 = 332.
            float finalResult = basicDamageValue * critValue * randomValue*(1.0f+refine) - currentCreatureData.m_parry.m_totalValue;
            if (obj.m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Collapse)
            {
                finalResult *= 2;
            }
            //烈火真君、通天神火柱 类型技能伤害加成
            finalResult *= GameState.instance.m_currentGame.GetCurrentAttackCoef(obj.m_fromCreature.m_fight,obj.m_carrierCreature.m_fight);
            long T_value = 0;
            // Adjusted modes pass the raw skill multiplier, the carrier, the formula result and
            // the crit value to AdjustRTPVPDamage instead of capping at HP.
            if (TortaDorTools.CheckNeedAdjustDamage())
            {
                T_value = (long) TortaDorTools.AdjustRTPVPDamage(buff.m_effectMiscValue0 * buff.m_skillLevel +
                                                       buff.m_effectMiscValue1, obj.m_carrierCreature, (long) finalResult, critValue);
            }
            else
            {
                // Outside the adjusted modes, damage is capped at the target's current HP and
                // clamped to zero or above.
                T_value = (long) Mathf.Min((long) finalResult, currentCreatureData.m_currentHP);
            }
            T_value = (long) Mathf.Max(0, T_value);
            if (critValue > 1)
            {
                m_isCriticaled = true;
            }
            else
            {
                m_isCriticaled = false;
            }

            Action showHPValues = () =>
            {
                // The popup shows finalResult before the HP cap, so it can read higher than the HP
                // actually taken.
                long realDamage = (long) finalResult ;
                bool isCritical = critValue > 1;
                DamagePopup data = new DamagePopup(realDamage,
                    isCritical, currentCreatureData is MonsterData, obj.m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Collapse, false, 0,
                    true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, obj.m_carrierCreature, data);
            };
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                if ((obj.m_fromCreature is CPlayer) || (obj.m_carrierCreature is CPlayer))
                {
                    showHPValues();
                }
                // Real-time PVP returns the uncapped damage, since the server settles HP.
                return (int) Mathf.Max(0, finalResult);
            }
            else if (!(obj.m_carrierCreature is CTrapCreature))
            {
                showHPValues();
            }
            return T_value;
        }
    }

    //更新专题界面血量
    private void UpdateUIHp(BuffData obj, long damage)
    {
        // The player's HP bar refreshes on any change; other carriers refresh their own HP
        // display.
        if (obj.m_carrierCreature != null && obj.m_carrierCreature is CPlayer)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
        }
        else
        {
            // Monster damage above 0 also feeds the mode's tally. Boss-quality monsters add boss
            // damage in guild destroy and kill boss, and a scaled share in guild-war city attack.
            // World boss adds to the world boss total, and guild city attack adds nothing.
            if (obj.m_carrierCreature is CMonster && damage > 0)
            {
                switch (GameState.GetGameType())
                {
                    case GameType.TYPE_GuildAttackCity:
                        break;
                    case GameType.TYPE_GuildDestroy:
                    case GameType.TYPE_GuildKillBoss:
                        if (((MonsterData) obj.m_carrierCreature.m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
                            GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(damage);
                        break;
                    case GameType.TYPE_WorldBoss:
                        WorldBossSys.Instance.AddSelfDamamge(damage);
                        break;
                    case GameType.TYPE_GuildWarAttackCity:
                        // The share is damage times AttackRatio, cut to int. Example: 1000 at 0.25
                        // gives 250.
                        var selfCount = (int)(CGuildWarSys.Instance.AttackRatio * damage);
                        if (((MonsterData) obj.m_carrierCreature.m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
                            CGuildWarSys.Instance.AddSelfDamamge(selfCount);
                        break;
                }
            }
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, obj.m_carrierCreature);
        }
        if (obj.m_carrierCreature != null)
        {
            obj.m_carrierCreature.HandleTriggerHPBuff();
            obj.m_carrierCreature.HandleTriggerHPModifiedBuff(obj.m_carrierCreature);
            // BloodReturn passes the negated amount, so a heal arrives as negative damage and
            // fires the HP-return triggers.
            if (damage < 0)
            {
                obj.m_carrierCreature.HandleTriggerHpReturnBuff();
            }
        }
    }

    private float GetBasicDamageValue(float attackValue, float effectValue0, float effecctValue1, int level, float
        offDamageCoef)
    {
        // Example: attack 100, level 2, e0 0.5, e1 1 and defense coefficient 0.2 give 100 * 2 *
        // 0.8 = 160.
        float numericalCoef = level * effectValue0 + effecctValue1;
        float basicValue = attackValue * numericalCoef * (1 - offDamageCoef);
        return basicValue;
    }

    private float GetCrit(float attackerCrit, float attackerLv, float levelCorrect)
    {
        // Example: crit 50, giving crit/(crit+k1*lv+k2) = 0.25 and a refine of 0.05, is a 30%
        // chance of doubling.
        float criticalProb = attackerCrit /
                             (attackerCrit + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1) *
                                 attackerLv + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2)) +
                             levelCorrect;
        // Random.Range(1, 101) yields 1 to 100, and the test is strict. Example: a chance of 0.3
        // doubles on rolls 1 to 29, which is 29 rolls in 100.
        int num = UnityEngine.Random.Range(1, 101);
        if (criticalProb * 100 > num)
        {
            return 2f;
        }
        return 1;
    }

    private float GetOffDamageCoef(float defense, int level, bool isPhysical)
    {
        if (isPhysical)
        {
            // Example: defence 100 with k1*lv + k2 equal to 400 gives 100/500 = 0.2, so the target
            // takes 80% of the basic damage.
            return defense / (defense + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1) * level +
                              ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2));
        }
        return defense / (defense + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1) * level +
                          ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2));
    }

    private float GetRandomValue()
    {
        //3v3需要一致不能有随机
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return 1.0f;
        }
        // Gives a variation of 0.95 to 1.05 in steps of 0.01. It is fixed at 1 in real-time PVP so
        // every client computes the same result.
        int randomNumber = UnityEngine.Random.Range(95, 106);
        return (int)randomNumber * 1.0f / 100;
    }
    
    /// <summary>
    /// With no interval, every sub-buff fires once and the trigger buff is removed. With an
    /// interval, the trigger is placed on the carrier again.
    /// </summary>
    private void HandleTriggerBuff(BuffData buffObject)
    {
        // With no interval, every sub-buff goes through CheckBuff, so in 3v3 it may be queued. As
        // a Trigger cause it lands on the carrier's waiting list without a cooldown check.
        if (buffObject.m_buff.m_intervalTime == 0.0f)
        {
            List<int> subBuffIdList = new List<int>();
            subBuffIdList.Add((int) buffObject.m_buff.m_effectMiscValue1);
            subBuffIdList.AddRange(buffObject.m_buff.m_effectmiscOtherValue);
            foreach (int triggerBuffId in subBuffIdList)
            {
                CBuff triggerBuff = new CBuff(triggerBuffId);
                if (!NullUtil.IsNull(triggerBuff))
                {
                    buffObject.UpdateSourceType();
                    BuffData triggerBuffData = new BuffData(buffObject.m_carrierCreature, buffObject.m_carrierCreature,
                        triggerBuff, null, BuffCauseType.Trigger, 0, buffObject.m_isRTPVP);
                    // 被击时技能的id： 在CCSpell中设置
                    if (ConstantsData.GetValue(811300) == 1)
                    {
                        // When the constant with key 811300 is 1, the sub-buff is rebuilt with the
                        // source creature kept in place of null.
                        triggerBuffData = new BuffData(buffObject.m_carrierCreature, buffObject.m_carrierCreature,
                            triggerBuff, buffObject.m_fromCreature, BuffCauseType.Trigger, 0, buffObject.m_isRTPVP);
                    }   	
                    triggerBuffData.SetSourceType(buffObject.m_eSourceType);
                    CheckBuff(triggerBuffData);
                }
            }
            RemoveBuff(buffObject);
        }
        else
        {
            if (buffObject.m_carrierCreature != null)
            {
                AddTempBuff(buffObject, buffObject.m_carrierCreature.gameObject);
            }
        }
    }

    /// <summary>
    /// Like AddCarrierCreatureToCreatureList, but a match restarts the listed copy's timer at the
    /// current game time instead of just being skipped.
    /// </summary>
    private void CheckAddConditionBuffList(BuffData buffObject)
    {
        var creature = buffObject.m_carrierCreature;
        int buffCount = creature.m_initBuffList.Count;
        List<BuffData> buffList = creature.m_initBuffList;
        
        bool isExist = false;
        for (int i = 0; i < buffCount; i++)
        {
            if (buffObject.m_buff.m_id == buffList[i].m_buff.m_id
                && buffObject.m_buff.ConditionsEquals(buffList[i].m_buff)
                && buffObject.m_buff.m_fValidStartTime == buffList[i].m_buff.m_fValidStartTime)
            {
                buffList[i].m_buff.m_startTime = GameRoot.m_gameTime;
                isExist = true;
            }
        }

        if (!isExist)
        {
            creature.m_initBuffList.Add(buffObject);
        }
    }

    private void ModifyAbsorb(BuffData buffObject, BuffState buffSatte = BuffState.BS_Buff)
    {
        HandleAbsorbState(buffObject);
    }

    /// <summary>
    /// Pulls the carrier towards a point e0 in front of the source by direction*e1. The move is
    /// undone if it would overlap the source's collider.
    /// </summary>
    private void HandleAbsorbState(BuffData buffObject)
    {
        // No pull happens in real-time PVP or PVP, or without a source.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_PVP)
            return;
        if (buffObject == null || buffObject.m_fromCreature == null)
            return;
        
        
        // time works as a fraction of the gap. Example: e1 0.5 moves the carrier halfway to the
        // point, and 1 moves it all the way.
        float time = buffObject.m_buff.m_effectMiscValue1;
        Vector3 center = (buffObject.m_fromCreature.transform.position +
                          buffObject.m_fromCreature.transform.forward * buffObject.m_buff.m_effectMiscValue0);
        Vector3 direction = center - buffObject.m_carrierCreature.transform.position;
        
        //不吸掉落物和BOSS
        Creature creature = buffObject.m_carrierCreature;
        // Monsters of shape 3 or more are never pulled, nor are the listed breakables and doors,
        // nor monsters whose AI controller is missing or one of the listed kinds.
        if (creature is CMonster)
        {
            MonsterData data = creature.m_creatureData as MonsterData;
            if (data.m_shape >= 3)
                return;
        }
        if (creature is CBeautyGrilBroken || creature is ShanZhaiDoorCreature || creature is NoBoneCreatureBroken)
            return;
        //对于不规则怪，不吸走
        if (creature is CMonster)
        {
            AIController controller = buffObject.m_carrierCreature.GetComponent<AIController>();
            if (controller == null || controller is StoneThrowerAIController || controller is TrapAIController ||
                controller is BossAIController || controller is WoodTargetAIController)
            {
                return;
            }
        }

        Transform target = buffObject.m_carrierCreature.transform;
        target.position += direction * time;
        CapsuleCollider targetCollider = target.GetComponent<CapsuleCollider>();
        CharacterController targetController = null;
        float targetRadius = 0.0f;
        if (targetCollider == null)
        {
            targetController = target.GetComponent<CharacterController>();
            targetRadius = targetController.radius;
        }
        else
        {
            targetRadius = targetCollider.radius;
        }

        Transform from = buffObject.m_fromCreature.transform;
        CapsuleCollider fromCollider = from.GetComponent<CapsuleCollider>();
        CharacterController fromController = null;
        float fromRadius = 0.0f;
        if (fromCollider == null)
        {
            fromController = from.GetComponent<CharacterController>();
            fromRadius = fromController.radius;
        }
        else
        {
            fromRadius = fromCollider.radius;
        }

        float result = TortaDorTools.Get2DDistance(target.position, from.position, TortaDorTools.AxleType.y);
        // Example: radii 0.5 and 0.6 undo any pull that ends closer than 1.1 on the ground plane.
        if (result < targetRadius + fromRadius)
        {
            target.position -= direction * time;
        }
    }

    private bool HandleDizziness(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        bool result = true;
        if (buffObject.m_carrierCreature == null)
            return false;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    // SetDizziness's result decides whether text and visuals show.
                    result = buffObject.m_carrierCreature.SetDizziness(true, buffObject.m_buff);
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        buffObject.m_buffState = false;
                        // Stun is lifted only when no other applied always-active stun remains on
                        // the carrier.
                        if (!this.HasTargetTypeBuffEffect(buffObject.m_carrierCreature, (int)BuffEffectType.BET_Dizziness))
                        {
                            result = buffObject.m_carrierCreature.SetDizziness(false, buffObject.m_buff);
                        }
                    }
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Returns true when at least one active always-on buff of this type remains. Callers clear
    /// their own buff's state first, so it is not counted.
    /// </summary>
    private bool HasTargetTypeBuffEffect(Creature creature, int type)
    {
        int number = 0;
        List<BuffData> buffList = new List<BuffData>();
        if (creature != null)
        {
            buffList = creature.m_initBuffList;
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].m_buff.m_effectType == type && buffList[i].m_buff.HasCondition(BuffConditionType.BCT_BuffEffect) &&
                    buffList[i].m_buffState)
                {
                    number++;
                }
            }
        }
        if (number > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Invincibility is a single flag on the carrier; m_buffState keeps a buff that never applied
    /// from clearing it.
    /// </summary>
    private void HandleInvincible(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    buffObject.m_carrierCreature.SetIsInvincible(true);
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        buffObject.m_carrierCreature.SetIsInvincible(false);
                        buffObject.m_buffState = false;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Super armor works by turning off skill interruption on the carrier's fight logic; removal
    /// turns it back on.
    /// </summary>
    private void HandleSuperArmor(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        if (buffObject == null || buffObject.m_carrierCreature == null || buffObject.m_carrierCreature.m_fightLogic == null)
        {
            return;
        }
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    buffObject.m_carrierCreature.m_fightLogic.m_isSkillInterrupt = false;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    buffObject.m_carrierCreature.m_fightLogic.m_isSkillInterrupt = true;
                    break;
                }
        }
    }

    /// <summary>
    /// Scales the model uniformly from its x scale. Example: e1 1.5 turns 1 into 1.5, and removal
    /// divides back to 1.
    /// </summary>
    private void ModifyModel(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        CBuff buff = buffObject.m_buff;
        Transform targetModelTransform = buffObject.m_carrierCreature.transform;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    float value = targetModelTransform.localScale.x * buff.m_effectMiscValue1;
                    targetModelTransform.localScale = new Vector3(value, value, value);
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        float value = targetModelTransform.localScale.x/buff.m_effectMiscValue1;
                        targetModelTransform.localScale = new Vector3(value, value, value);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Heals or hurts by a fraction of the target's attack or max HP, scaled by the carrier's
    /// return or reduce coefficient. Positive healing is scaled per mode and capped to the HP
    /// missing. Example: max 1000 and current 900 cap healing at 100.
    /// </summary>
    private bool BloodReturn(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        bool isAdd = true;
        if ((GameState.GetGameType() == GameType.TYPE_WorldBoss && buffObject.m_carrierCreature is CMonster) ||
            (GameState.GetGameType() == GameType.TYPE_GuildAttackCity && buffObject.m_carrierCreature is CMonster) ||
            (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVE() && buffObject.m_carrierCreature is CRTMonster) ||
            (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsPveTeamBoss() && buffObject.m_carrierCreature is CRTMonster)
            )
        {
            return false;
        }
        CreatureData currentCreatureData = buffObject.m_carrierCreature.m_creatureData;
        float damage = 0;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {

                    // Value type 1 uses attack times (e0*lv + e1) times a random 0.9 to 1.1; value
                    // type 0 uses max HP times e1. Both read the target creature, while the HP
                    // change lands on the carrier.
                    if (buffObject.m_buff.m_effectValueType == 1)
                    {
                        damage = buffObject.m_targetCreature.m_creatureData.m_physicalAttack.m_totalValue *
                            GetDamageParm(buffObject.m_buff)* UnityEngine.Random.Range(0.9f, 1.1f);
                    }
                    else if (buffObject.m_buff.m_effectValueType == 0)
                    {
                        damage = (float)(buffObject.m_targetCreature.m_creatureData.m_maxHP.m_totalValue *
                                         buffObject.m_buff.m_effectMiscValue1);
                    }
					
                    long T_value = (long)damage;
                    // Positive amounts use the return coefficient and negative ones the reduce
                    // coefficient, cut to int. Example: 200 with coefficient 1.2 gives 240.
                    if (damage > 0)
                    {
                        T_value = (int) (damage * buffObject.m_targetCreature.m_bloodReturnCoef);
                    }
                    if (damage < 0)
                    {
                        T_value = (int)(damage * buffObject.m_targetCreature.m_bloodReduceCoef);
                    }
                    // In the listed real-time modes a heal is scaled by that mode's constant, then
                    // capped at missing HP.
                    if (T_value > 0)
                    {
                        if (RealTimePVPSys.Instance.CheckIsBattleWar())
                        {
                            T_value = (long) (T_value * ConstantsData.GetValue(806094));
                        }
                        else if (RealTimePVPSys.Instance.CheckIsTianTi())
                        {
                            T_value = (long) (T_value * ConstantsData.GetValue(809057));
                        }
                        else if (RealTimePVPSys.Instance.CheckIsRTGuildWar())
                        {
                            T_value = (long) (T_value * ConstantsData.GetValue(800836));
                        }
                        else if (RealTimePVPSys.Instance.CheckIsTigerVsDragon())
                        {
                            T_value = (long) (T_value * ConstantsData.GetValue(811304));
                        }
                        T_value = (long) Mathf.Min(T_value,
                            (long) currentCreatureData.m_maxHP.m_totalValue - currentCreatureData.m_currentHP);
                        T_value = (long) Mathf.Max(0, (float) T_value);
                    }
                    else if (buffObject.m_carrierCreature is CPlayer && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
                    {
                        // A loss on the player after level completion becomes 0 and is dropped
                        // below.
                        T_value = 0;
                    }
                    // No change returns false, which hides text, icon and visual.
                    if (T_value == 0)
                    {
                        return false;
                    }
                    // Protected carriers still receive heals; only a loss is refused.
                    if (buffObject.m_carrierCreature.GetInvincilbe() ||
                        (buffObject.m_carrierCreature is CPlayer && isInPeerless) ||
                        (buffObject.m_carrierCreature is CMonster && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy))
                    {
                        if (T_value <= 0)
                        {
                            return false;
                        }
                    }

                    currentCreatureData.AddAttrValue(CreatureAttributeType.CurrentHP,
                        CreatureAttributeValueType.Total, T_value, AttrChangeType.Buff,
                        buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                    
                    if (T_value <= 0 && buffObject.m_carrierCreature is CMonster && buffObject.m_carrierCreature.m_rageType > 0)
                    {
                        return false;
                    }

                    // HP is then clamped to the range 0 to max, and reaching 0 runs death outside
                    // real-time PVP.
                    if (currentCreatureData.m_currentHP >= currentCreatureData.m_maxHP.m_totalValue)
                    {
                        currentCreatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
                            CreatureAttributeValueType.Total, currentCreatureData.m_maxHP.m_totalValue, AttrChangeType.Buff);
                    }
                    else if (currentCreatureData.m_currentHP <= 0)
                    {
                        currentCreatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
                            CreatureAttributeValueType.Total, 0, AttrChangeType.Buff,
                            buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
                            buffObject.m_carrierCreature.HandleDeath();
                    }
                    Action showHPValues = () =>
                    {
                        if ((int) T_value != 0)
                        {
                            long realDamage = Mathf.Abs((int) T_value) ;
                            DamagePopup data;
                            if ((int) T_value > 0)
                            {
                                data = new DamagePopup(realDamage, false, true, false, false, 0, false, true);
                                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, buffObject.m_carrierCreature, data);
                            }
                            else if ((int) T_value < 0)
                            {
                                data = new DamagePopup(realDamage, false, false, buffObject.m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Collapse, false, 0, false);
                                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, buffObject.m_carrierCreature, data);
                            }
                        }
                    };
                    if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                    {
                        if (buffObject.m_fromCreature is CPlayer || buffObject.m_carrierCreature is CPlayer)
                        {
                            showHPValues();
                        }
                    }
                    else
                    {
                        showHPValues();
                    }
                    // The negated amount is passed on, so a heal of 100 arrives as -100.
                    UpdateUIHp(buffObject, T_value * -1);
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    break;
                }
        }
        return isAdd;
    }

    /// <summary>
    /// Example: e0 0.1 at skill level 5 plus e1 0.5 gives 1.0.
    /// </summary>
    private float GetDamageParm(CBuff buff)
    {
        return buff.m_effectMiscValue0 * buff.m_skillLevel + buff.m_effectMiscValue1;
    }

    /// <summary>
    /// Routes an attribute buff by m_effectId to the stat it changes; an id with no case returns at
    /// once. Max HP also passes isHp, so current HP follows it.
    /// </summary>
    private void ModifyAttribute(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        CreatureData creatureData = buffObject.m_carrierCreature.m_creatureData;
        switch (buffObject.m_buff.m_effectId)
        {
            default:
                {
                    return;
                }
            case ((int) BuffEffectIdType.BEIdT_MaxHp):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_maxHP, buffState, true);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_PhysicalAttack):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_physicalAttack, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_PhysicalDefense):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_physicalDefense, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_MagicDefense):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_magicDefense, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_Hit):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_hit, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_Dodge):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_dodge, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIdT_Critical):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_crit, buffState);
                    break;
                }
        	case ((int) BuffEffectIdType.BEIdT_AttackedBuffDamageAdd):
				{
					ModifyAttributePercentValue(buffObject, creatureData.m_buffAttackedDamageAdd,buffState);
					break;
				}
			case ((int) BuffEffectIdType.BEIdT_AttackerBuffDamageAdd):
				{
					ModifyAttributePercentValue(buffObject, creatureData.m_buffDamageAdd,buffState);
					break;
				}
            case ((int) BuffEffectIdType.BEIdT_ChangeCritRate):
                {
                    ModifyAttributePercentValue(buffObject, creatureData.m_critRate, buffState);
                    break;
                }
        	case ((int)BuffEffectIdType.BEIdT_DodgeRate):
				{
					ModifyAttributePercentValue(buffObject, creatureData.m_dodgeRate, buffState);
                    break;
                }
        	case ((int)BuffEffectIdType.BEIdT_HitRate):
				{
					ModifyAttributePercentValue(buffObject, creatureData.m_buffAddHitRate, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEidT_Tenacity):
                {
                    ChangeAttributeValue(buffObject, creatureData.m_buffTenacity, buffState);
                    break;
                }
            case ((int) BuffEffectIdType.BEIDT_CritValueRate):
            {
                ModifyAttributeTotalValue(buffObject,creatureData.m_critValueRate,buffState);
                break;
            }
            case ((int) BuffEffectIdType.BEIdT_EndDamageAdd):
                {
                    ModifyAttributeTotalValue(buffObject, creatureData.m_endDamageAdd, buffState);
                    break;
                }
        }
    }

    /// <summary>
    /// Flat add of e1 to the buff part, used here for tenacity. The subtraction on removal is
    /// guarded by m_buffState.
    /// </summary>
    private void ChangeAttributeValue(BuffData buffdata, CreatureData.CreatureValue<float> attributeValue, BuffState
        buffState, AttrChangeType changeType = AttrChangeType.Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, 
                                            buffdata.m_buff.m_effectMiscValue1, changeType,buffdata.m_buff.m_id,
                        buffdata.m_fromCreature.m_rid, buffdata.m_carrierCreature.m_rid);
                    buffdata.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffdata.m_buffState)
                    {
                        attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, 
                                                  buffdata.m_buff.m_effectMiscValue1, changeType,
                            buffdata.m_buff.m_id, buffdata.m_fromCreature.m_rid, buffdata.m_carrierCreature.m_rid);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Adds a rate to the buff part. Growth type 0 adds e1, or for an HP-scaled buff (1 - current
    /// effect value) / condition step * e1; other growth types add e0*lv + e1. Example: effect
    /// value 0.4, step 0.2 and e1 0.05 give 0.6/0.2*0.05 = 0.15.
    /// </summary>
    private void ModifyAttributePercentValue(BuffData buffData, CreatureData.CreatureValue<float> attributeValue,
        BuffState buffState, AttrChangeType changeType = AttrChangeType.Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    if (buffData.m_buff.m_growUpType == 0)
                    {
                        if (buffData.CheckisHPModified())
                        {
                            float HPValue = (1 - buffData.m_currentEffectValue) / buffData.m_buff.GetHpModifyConditionSec() *
                                         buffData.m_buff.m_effectMiscValue1;
                            attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, HPValue,
                                 changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                        }
                        else
                        {
                            attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                 buffData.m_buff.m_effectMiscValue1, changeType,buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                        }
                    }
                    else
                    {
                        attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_effectMiscValue0
                                                                                       * buffData.m_buff.m_skillLevel +
                                                                                       buffData.m_buff.m_effectMiscValue1,
                             changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                    }
                    buffData.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffData.m_buffState)
                    {
                        if (buffData.m_buff.m_growUpType == 0)
                        {
                            if (buffData.CheckisHPModified())
                            {
                                // Removal recomputes the amount from m_currentEffectValue as it
                                // stands at removal time.
                                float HPValue = (1 - buffData.m_currentEffectValue) / buffData.m_buff.GetHpModifyConditionSec() *
                                                 buffData.m_buff.m_effectMiscValue1;
                                attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, HPValue,
                                     changeType,buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                            }
                            else
                            {
                                attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                    buffData.m_buff.m_effectMiscValue1, changeType,
                                    buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                            }
                        }
                        else
                        {
                            attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_effectMiscValue0
                                                                                             * buffData.m_buff.m_skillLevel +
                                                                                             buffData.m_buff.m_effectMiscValue1,
                                 changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
                        }

                        buffData.m_buffState = false;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Undoes the value that was added, then clamps the buff portion at zero or above. Because
    /// percent values are based on current non-buff totals, the amount taken away can differ from
    /// the amount added.
    /// </summary>
    private void ModifyAttributeTotalValue(BuffData buffObject, CreatureData.CreatureValue<float> attributeValue, BuffState buffState, bool isHp = false, AttrChangeType changeType = AttrChangeType.Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    //成长型按钮， 等级差
                    if (buffObject.m_buff.m_growUpType == 0)
                    {
                        // Value type 0 adds a share of the non-buff total; value type 1 adds e1
                        // itself. Example: non-buff attack 1000 and e1 0.2 add 200.
                        if (buffObject.m_buff.m_effectValueType == 0)
                        {
                            // HP-scaled amounts use m_currentEffectValue on apply and
                            // m_lastEffectValue on removal.
                            if (buffObject.CheckisHPModified())
                            {
                                float HPValue = (1 - buffObject.m_currentEffectValue) /
                                                buffObject.m_buff.GetHpModifyConditionSec() *
                                                buffObject.m_buff.m_effectMiscValue1;
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    (float) attributeValue.GetTotalValueExceptBuffect() * HPValue, changeType,
                                    buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            //兼容PVP buff 效果
                            else if (buffObject.CheckIsEndDamageModified())
                            {
                                // End-damage buffs add e1 and then floor the whole buff part at
                                // -1. Example: -0.7 plus -0.5 is set to -1.
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id,
                                    buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                attributeValue.SetValue(CreatureAttributeValueType.BuffEffect,
                                    Mathf.Max(attributeValue.m_buffEffecValue, -1.0f), changeType,
                                    buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            else
                            {
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    (float) attributeValue.GetTotalValueExceptBuffect() * buffObject.m_buff.m_effectMiscValue1, changeType,
                                    buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                        }
                        else
                        {
                            if (buffObject.CheckisHPModified())
                            {
                                float HPValue = (1 - buffObject.m_currentEffectValue) /
                                                buffObject.m_buff.GetHpModifyConditionSec() *
                                                buffObject.m_buff.m_effectMiscValue1;
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    buffObject.m_buff.m_effectMiscValue1 * HPValue, changeType,
                                    buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            //兼容PVP buff 效果
                            else if (buffObject.CheckIsEndDamageModified())
                            {
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id,
                                    buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                attributeValue.SetValue(CreatureAttributeValueType.BuffEffect,
                                    Mathf.Max(attributeValue.m_buffEffecValue, -1.0f), changeType,
                                    buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            else
                            {
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                    buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                        }
                    }
                    else
                    {
                        //临时buff
                        if (buffObject.CheckisHPModified())
                        {
                            // Other growth types change the value only for HP-scaled buffs: e0*lv
                            // plus a share of the non-buff total.
                            attributeValue.AddValue(CreatureAttributeValueType.BuffEffect,
                                buffObject.m_buff.m_effectMiscValue0 * buffObject.m_buff.m_skillLevel +
                                (float) attributeValue.GetTotalValueExceptBuffect() * buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                        }
                    }
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        if (buffObject.m_buff.m_growUpType == 0)
                        {
                            if (buffObject.m_buff.m_effectValueType == 0)
                            {
                                if (buffObject.CheckisHPModified())
                                {
                                    float HPValue = (1 - buffObject.m_lastEffectValue) /
                                                    buffObject.m_buff.GetHpModifyConditionSec() *
                                                    buffObject.m_buff.m_effectMiscValue1;
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                        (float) attributeValue.GetTotalValueExceptBuffect() * HPValue
                                        , changeType,
                                        buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                                else
                                {
                                    if (buffObject.CheckIsEndDamageModified())
                                    {
                                        attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                            buffObject.m_buff.m_effectMiscValue1,
                                            changeType,
                                            buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                        // The early return skips the clamp at zero, so end-damage
                                        // buffs can stay negative, with -1 as the floor set when
                                        // applied.
                                        return;
                                    }
                                    else
                                    {
                                        attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                            (float) attributeValue.GetTotalValueExceptBuffect() *
                                            buffObject.m_buff.m_effectMiscValue1,
                                            changeType,buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                    }
                                }
                            }
                            else
                            {
                                if (buffObject.CheckisHPModified())
                                {
                                    float HPValue = (1 - buffObject.m_lastEffectValue) /
                                                    buffObject.m_buff.GetHpModifyConditionSec() *
                                                    buffObject.m_buff.m_effectMiscValue1;
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                        buffObject.m_buff.m_effectMiscValue1 * HPValue,
                                        changeType,
                                        buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                                else
                                {
                                    if (buffObject.CheckIsEndDamageModified())
                                    {
                                        attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                            buffObject.m_buff.m_effectMiscValue1,
                                            changeType,
                                            buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                        return;
                                    }
                                    else
                                    {
                                        attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                            buffObject.m_buff.m_effectMiscValue1,
                                            changeType,buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (buffObject.CheckisHPModified())
                            {
                                attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect,
                                    buffObject.m_buff.m_effectMiscValue0 * buffObject.m_buff.m_skillLevel +
                                    (float) attributeValue.GetTotalValueExceptBuffect() * buffObject.m_buff.m_effectMiscValue1,
                                    changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                        }
                        // Example: a buff part that would fall to -30 after removal is set to 0.
                        attributeValue.SetValue(CreatureAttributeValueType.BuffEffect,
                                                Mathf.Max(attributeValue.m_buffEffecValue, 0), changeType,buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                        buffObject.m_buffState = false;
                    }
                    break;
                }
        }
        // Max HP buffs set current HP equal to the new total, so the creature is refilled.
        if (isHp)
        {
            buffObject.m_carrierCreature.m_creatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
                                                                     CreatureAttributeValueType.Total, (double)attributeValue.m_totalValue, changeType,
                                                                     buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
            buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);
        }
    }
    private void ModifyAttributeTotalValue(BuffData buffObject, CreatureData.CreatureValue<double> attributeValue, BuffState buffState, bool isHp = false, AttrChangeType changeType = AttrChangeType.Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    //成长型按钮， 等级差
                    if (buffObject.m_buff.m_growUpType == 0)
                    {
                        if (buffObject.m_buff.m_effectValueType == 0)
                        {
                            if (buffObject.CheckisHPModified())
                            {
                                float HPValue = (1 - buffObject.m_currentEffectValue) / buffObject.m_buff.GetHpModifyConditionSec() *
                                    buffObject.m_buff.m_effectMiscValue1;
                                // The non-buff base here is total / m_totalScale minus the buff
                                // part. Example: total 1200, scale 1.2 and buff 100 give 900.
                                // Unlike the float overload, there is no end-damage case.
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, (attributeValue.m_totalValue / attributeValue.m_totalScale - attributeValue.m_buffEffecValue) * HPValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            else
                            {
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, (attributeValue.m_totalValue / attributeValue.m_totalScale - attributeValue.m_buffEffecValue) * buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                        }
                        else
                        {
                            if (buffObject.CheckisHPModified())
                            {
                                float HPValue = (1 - buffObject.m_currentEffectValue) / buffObject.m_buff.GetHpModifyConditionSec() *
                                    buffObject.m_buff.m_effectMiscValue1;
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue1 * HPValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                            else
                            {
                                attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }             
                        }
                    }
                    else
                    {
                        //临时buff
                        if (buffObject.CheckisHPModified())
                        {
                            attributeValue.AddValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue0 *
                                buffObject.m_buff.m_skillLevel + (float) attributeValue.GetTotalValueExceptBuffect() * buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                        }
                    }
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        if (buffObject.m_buff.m_growUpType == 0)
                        {
                            if (buffObject.m_buff.m_effectValueType == 0)
                            {
                                if (buffObject.CheckisHPModified())
                                {
                                    float HPValue = (1 - buffObject.m_lastEffectValue) / buffObject.m_buff.GetHpModifyConditionSec() *
                                        buffObject.m_buff.m_effectMiscValue1;
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, (attributeValue.m_totalValue / attributeValue.m_totalScale - attributeValue.m_buffEffecValue) * HPValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                                else
                                {
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, (attributeValue.m_totalValue / attributeValue.m_totalScale- attributeValue.m_buffEffecValue) * buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                            }
                            else
                            {
                                if (buffObject.CheckisHPModified())
                                {
                                    float HPValue = (1 - buffObject.m_lastEffectValue) / buffObject.m_buff.GetHpModifyConditionSec() *
                                        buffObject.m_buff.m_effectMiscValue1;
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue1 * HPValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                                else
                                {
                                    attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                                }
                            }
                        }
                        else
                        {
                            if (buffObject.CheckisHPModified())
                            {
                                attributeValue.MinusValue(CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_effectMiscValue0 *
                                    buffObject.m_buff.m_skillLevel + (float) attributeValue.GetTotalValueExceptBuffect() * buffObject.m_buff.m_effectMiscValue1, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                            }
                        }
                        attributeValue.SetValue(CreatureAttributeValueType.BuffEffect, Mathf.Max((float)attributeValue.m_buffEffecValue, 0), changeType,
                        buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                        buffObject.m_buffState = false;
                    }
                    break;
                }
        }
        // Only on apply does max HP move current HP. An expedition player gets max HP set to the
        // new total and current HP set to the map's hp times it. 3v3 refills only when
        // m_canEffectMaxHpEffect is set, and other modes refill to the total. Example: map hp 0.5
        // and total 2000 give 1000.
        if (isHp && buffState == BuffState.BS_Buff)
        {  
            // 客户端本地增加动态增加翅膀属性//暂时使用属性值的变化增加生命上限
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && CFightInfoSys.Instance.getFightType() == FightType.TYPE_Activity_Expedition && buffObject.m_carrierCreature is CPlayer)
            {
                buffObject.m_carrierCreature.m_creatureData.SetAttrValue(CreatureAttributeType.MaxHP,
                                                                         CreatureAttributeValueType.Total, (double)attributeValue.m_totalValue, changeType,
                                                                         buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
                buffObject.m_carrierCreature.m_creatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
                                                                         CreatureAttributeValueType.Total, (double)ExpeditionSys.Instance.GetCurrentMaps().hp * (double)attributeValue.m_totalValue, changeType,
                                                                         buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
                buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);
            }
            else if (RealTimePVPSys.Instance.CheckIs3V3())
            {
                if(RealTimePVPSys.Instance.m_canEffectMaxHpEffect)
                {
                    buffObject.m_carrierCreature.m_creatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
                                                                         CreatureAttributeValueType.Total, (double)attributeValue.m_totalValue, changeType,
                                                                         buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
                    buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);
                }
                
            }
            else
            {
				buffObject.m_carrierCreature.m_creatureData.SetAttrValue(CreatureAttributeType.CurrentHP,
				                                                         CreatureAttributeValueType.Total, (double)attributeValue.m_totalValue, changeType,
				                                                         buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, null);
				buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);
            }
        }
    }

    private bool HandleFrozen(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        bool result = true;
        if (buffObject.m_carrierCreature == null)
            return false;
        CDebug.LogError(buffObject.m_carrierCreature.LargeSuperArmor);
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    // SetFrozen's result decides whether text and visuals show. Removal unfreezes
                    // only when no other applied always-active freeze remains.
                    result = buffObject.m_carrierCreature.SetFrozen(true);
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        buffObject.m_buffState = false; //是要保证最终是在解冻状态的
                        if (!this.HasTargetTypeBuffEffect(buffObject.m_carrierCreature, (int)BuffEffectType.BET_Frozen))
                        {
                            result = buffObject.m_carrierCreature.SetFrozen(false);
                        }
                    }
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// The slow multiplies the speed bonus by 1 + v, and removal divides it back. Example: v = -0.3
    /// applied twice gives 0.49, and two removals give 1. A per-creature count resets the animator
    /// only after the last slow is gone.
    /// </summary>
    private void HandleReduceMoveSpeed(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        if(buffObject.m_carrierCreature == null)
        {
            return;
        }
        Creature creature = buffObject.m_carrierCreature;
        AnimMgr animMgr = buffObject.m_carrierCreature.GetComponent<AnimMgr>();
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    buffObject.m_carrierCreature.m_speedBonus *= 1 + buffObject.m_buff.m_effectMiscValue1;
                    // The count rises only when an animator is found, so a carrier without one is
                    // never counted and never reset.
                    if (animMgr != null && animMgr.m_animator != null)
                    {
                        // The animator speed is set to 1 while move speed carries the bonus; a
                        // bonus of exactly 0 leaves the old move speed.
                        animMgr.m_animator.speed = 1.0f;
                        if (buffObject.m_carrierCreature.m_speedBonus != 0f)
                        {
                            animMgr.m_moveSpeed = buffObject.m_carrierCreature.m_speedBonus;
                        }
                        if (changeMoveSpeedDic.ContainsKey(creature))
                        {
                            changeMoveSpeedDic[creature]++;
                        }
                        else
                        {
                            changeMoveSpeedDic.Add(creature, 1);
                        }
                    }
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        // A value of v = -1 makes this a division by zero.
                        buffObject.m_carrierCreature.m_speedBonus /= 1 + buffObject.m_buff.m_effectMiscValue1;
                        if (animMgr != null && animMgr.m_animator != null)
                        {
                            animMgr.m_animator.speed = 1.0f;
                            if (buffObject.m_carrierCreature.m_speedBonus != 0f)
                            {
                                animMgr.m_moveSpeed = buffObject.m_carrierCreature.m_speedBonus;
                            }
                        }
                        if (changeMoveSpeedDic.ContainsKey(creature))
                        {
                            changeMoveSpeedDic[creature]--;
                            if (changeMoveSpeedDic[creature] == 0)
                            {
                                animMgr.ResetCreatureAnimator();
                                changeMoveSpeedDic.Remove(creature);
                            }
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Apply and removal move _m_bloodReturnCoef by the same e1. Example: 1.0 plus 0.2 gives 1.2,
    /// and removal brings it back to 1.0.
    /// </summary>
    private void HandleAddBloodReturnCoef(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    buffObject.m_carrierCreature._m_bloodReturnCoef += buffObject.m_buff.m_effectMiscValue1;
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        buffObject.m_carrierCreature._m_bloodReturnCoef -= buffObject.m_buff.m_effectMiscValue1;
                    }
                    break;
                }
        }
    }
    
    
    private void HandleReduceBloodCoef(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    buffObject.m_carrierCreature._m_bloodReduceCoef += buffObject.m_buff.m_effectMiscValue1;
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        buffObject.m_carrierCreature._m_bloodReduceCoef -= buffObject.m_buff.m_effectMiscValue1;
                    }
                    break;
                }
        }
    }

    private void HandleChangeCritRate(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
    {
        CreatureData creatureData = buffObject.m_carrierCreature.m_creatureData;
        switch (buffState)
        {
            case (BuffState.BS_Buff):
                {
                    creatureData.AddAttrValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.BuffEffect,
                                              buffObject.m_buff.m_effectMiscValue1, AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                    buffObject.m_buffState = true;
                    break;
                }
            case (BuffState.BS_DeBuff):
                {
                    if (buffObject.m_buffState)
                    {
                        creatureData.MinusAttrValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.BuffEffect,
                                                    buffObject.m_buff.m_effectMiscValue1, AttrChangeType.Buff,
                            buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
                    }
                    break;
                }
        }
    }

    #region 检查当前装备的武器类型

    /// <summary>
    /// 玩家BUFF伤害类型是否对当前玩家起作用
    /// </summary>
    /// <param name="damageType"></param>
    /// @add 默认返回
    /// <returns></returns>
    
    private bool IsPlayerBuffDamgeType(int damageType, bool add)
    {
        // Physical buffs suit equipment damage type 0 and magic buffs suit type 1. Any other mix,
        // including a None damage type, returns the caller's default add.
        if ((damageType == (int)CBuffSys.BuffDamageType.Physical && EquipSys.Instance.GetCurrentDamageType() == 0) ||
            (damageType == (int) CBuffSys.BuffDamageType.Magic && EquipSys.Instance.GetCurrentDamageType() == 1))
        {
            return true;
        }
        return add;
    }
    
    /// <summary>
    /// 怪物BUFF伤害类型是否对当前玩家起作用
    /// </summary>
    /// <param name="damageType"></param>
    /// <param name="enemyType"></param>
    /// <param name="add"></param>
    /// <returns></returns>
    private bool IsEnemyBuffDamgeType(int damageType,int enemyType, bool add)
    {
        // Same test, against a player-monster weapon's damage type.
        if ((damageType == (int)CBuffSys.BuffDamageType.Physical && enemyType == (int)WeaponDamType.DamType_Attach) ||
            (damageType == (int) CBuffSys.BuffDamageType.Magic && enemyType == (int)WeaponDamType.DamType_Magic))
        {
            return true;
        }
        return add;
    }

    /// <summary>
    /// Player sources test the local equipment. Player-monster sources test their own weapon and
    /// return false when it cannot be read. Any other source suits.
    /// </summary>
    private bool CheckBuffSuitCurUseWeaponType(BuffData buffObject, bool add)
    {
        if (buffObject.m_fromCreature is CPlayer)
        {
            return IsPlayerBuffDamgeType(buffObject.m_buff.m_damageType, add);
        }
        if (buffObject.m_fromCreature is CPlayerMonster)
        {
            CPlayerMonster player = (CPlayerMonster)buffObject.m_fromCreature;
            EquipData curWeapon = player.GetWeapon();
            if (curWeapon != null && curWeapon.m_tableData!=null && IsEnemyBuffDamgeType(buffObject.m_buff.m_damageType, curWeapon.m_tableData.damtype, add))
            {
                return true;
            }
            return false;
        }
        return true;
    }
    #endregion
    
    
    /// <summary>
    /// Adds a buff only if it matches the source's weapon damage type and its cooldown allows it.
    /// Triggered buffs skip the cooldown and go to the inactive list.
    /// </summary>
    private void CheckAddBuff(BuffData buffObject)
    {
        //检测是否符合当前持有武器的类型要求
        if (!CheckBuffSuitCurUseWeaponType(buffObject, true))
        {
            return;
        }
        
        bool checked_b = false;
        if (buffObject.m_causeType == BuffCauseType.Trigger) //触发buff始终吃buff
        {
            checked_b = true;
        }
        else if (buffObject.m_buff.m_cooldown != 0)
        {
            // The cooldown is tracked per buff id and source creature. The first time a pair is
            // seen, the buff is allowed and the time is recorded. Example: cooldown 3, last time
            // 10.0, so the buff is allowed again at 13.0 or later.
            CBuffCDID bid = new CBuffCDID(buffObject.m_buff.m_id, buffObject.m_fromCreature);
            if (m_buffCDDic.ContainsKey(bid))
            {
                float oldTime = m_buffCDDic[bid];
                if (GameRoot.m_gameTime - oldTime >= buffObject.m_buff.m_cooldown)
                {
                    m_buffCDDic[bid] = GameRoot.m_gameTime;
                    checked_b = true;
                }
            }
            else
            {
                checked_b = true;
                m_buffCDDic.Add(bid, GameRoot.m_gameTime);
            }
        }
        else
        {
            checked_b = true;
        }
        // Triggered buffs skip the active list and wait on the carrier; others go through
        // AddBuff's stacking checks.
        if (checked_b)
        {
            if (buffObject.m_causeType == BuffCauseType.Trigger)
            {
                AddNotActiveBuff(buffObject);
            }
            else
            {
                AddBuff(buffObject);
            }
        }
    }

    private void ClearCD(BuffData buffObject)
    {
        // Builds the same id-and-source key CheckAddBuff uses and drops it if present.
        CBuffCDID bid = new CBuffCDID(buffObject.m_buff.m_id, buffObject.m_fromCreature);
        if (m_buffCDDic.ContainsKey(bid))
        {
            m_buffCDDic.Remove(bid);
        }
    }

    /// <summary>
    /// In 3v3, a buff that arrives before the local player is ready, before a tiger-vs-dragon war
    /// has begun, or while the player is in a safe area is queued instead of applied.
    /// HandleAddRestoreSafeAreaBuff replays it later.
    /// </summary>
    private void CheckBuff(BuffData buffObject)
    {
        bool addTo = false;
        if (RealTimePVPSys.Instance.CheckIs3V3())
        {
            if (!RealTimePVPSys.Instance.m_seftReady)
            {

                addTo = true;
            }
            else if(RealTimePVPSys.Instance.CheckIsTigerVsDragon())
            {
                if (!CTigerVsDragonSys.Instance.m_warBegin)
                    addTo = true;
            }
            else
            {
                // Outside tiger-vs-dragon, a ready player is still held back while standing in a
                // safe area.
                CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
                if (playerData != null && playerData.m_isInSafeArea)
                {
                    addTo = true;
                }
            }
        }
        if (addTo)
        {
            // Queued buffs keep their BuffData as built; nothing about them is checked until the
            // replay.
            m_restoreWhenSafeAreaBuffLs.Add(buffObject);
            return;
        }
        CheckAddBuff(buffObject);
    }
    
    /// <summary>
    /// Pop-up-only syncs aimed at the local player just show the popup. Trigger syncs are ignored.
    /// Everything else is forced to be self-targeted and always active.
    /// </summary>
    public void AddSyncBuff(int buffId, Creature targetCreature, Creature fromCreature, Creature carriaerCreature, BuffCauseType causeType, int causeID, int key)
    {
        
        // The popup case applies only when the target is the local player; for other targets the
        // buff is built and added as usual.
        if (BuffCauseType.OnlyForPopup == causeType && targetCreature.m_rid == CAccMgr.Instance.RID)
        {
            DamagePopup data = new DamagePopup(-1, false, false, false, false, 3, false, false,false,null,true);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, carriaerCreature, data);
            return;
        }
        else if (BuffCauseType.Trigger == causeType)
        {
            return;
        }

        CBuff buff = new CBuff(buffId);
        BuffData buffObject = new BuffData(carriaerCreature, targetCreature, buff, fromCreature, causeType,  causeID, true);
        buffObject.SetClientKey(key);

        //有些BUFF是一次性作用的，如加血等，有些BUFF是持续性作用的，如跳雷
        //目标型有效CBT
        buffObject.m_buff.m_effectTarget = 0;
        buffObject.m_buff.ResetCondition(BuffConditionType.BCT_BuffEffect, 0);
        AddBuff(buffObject, true);
        EventSys.Instance.AddEventNow(EEventType.RTBattle_TrrigerTrapAttackItemCtrl,buffObject);
    }

    /// <summary>
    /// Resurrect sync: the target is carrier, target and source, and m_isPVPResurrect lets its
    /// trigger effect run even though the buff is synced.
    /// </summary>
    public void AddSyncBuff(int buffId, Creature targetCreature)
    {
        CBuff buff = new CBuff(buffId);
        BuffData buffObject = new BuffData(targetCreature, targetCreature, buff, targetCreature, BuffCauseType.None, 0, true);
        buffObject.m_buff.ResetCondition(BuffConditionType.BCT_BuffEffect, 0);
        buffObject.m_isPVPResurrect = true;
        AddBuff(buffObject, true);
    }

    /// <summary>
    /// Adds a buff to the active list. If the same source, or a stacking buff, is already on the
    /// same target with the same id, the existing buff's timer is refreshed and no second copy is
    /// added.
    /// </summary>
    private void AddBuff(BuffData buffObject, bool isRTPVPAdd = false)
    {
        Creature creatureObj = buffObject.m_carrierCreature;
        // Monsters driven by an AIController whose MonsterData type is 4 never take buffs. This
        // cast assumes such a creature's data is MonsterData.
        if(creatureObj != null && creatureObj.m_fightLogic != null &&
            creatureObj.m_fightLogic is AIController && creatureObj.m_creatureData !=null && ((MonsterData)creatureObj.m_creatureData).m_type == 4)
        {
            return;
        }
        
        // A carrier with large super armor ignores stun, freeze and slow that target itself. The
        // rage system is still told, with false, so its count stays consistent.
        if (CheckIsHardEffect(buffObject.m_buff) && buffObject.m_carrierCreature != null &&
            buffObject.m_carrierCreature.LargeSuperArmor == true && buffObject.m_buff.m_effectTarget == (int) BuffTargetType.BTT_Self)
        {
            PlayerRageSys.Instance.HandleBuffer(buffObject, false);
            return;
        }

        bool isEffective = false;
        bool hasEffect = false;
        bool isNewCtl = false;
        // The loop runs in reverse with extra bounds checks because RemoveCurrentBuff may shrink
        // the list during the loop.
        for (int i = m_efficientBuffList.Count - 1;i >= 0 && i < m_efficientBuffList.Count && m_efficientBuffList.Count > 0;i--)
        {
            BuffData buff = m_efficientBuffList[i];
            if (buff == null || buff.m_buff == null) continue;
            // Match rule: the same source, or an existing buff that stacks via m_superposition,
            // together with the same target and id.
            if (buff.m_fromCreature == buffObject.m_fromCreature || buff.m_buff.m_superposition)
            {
                if (buff.m_targetCreature == buffObject.m_targetCreature && buff.m_buff.m_id == buffObject.m_buff.m_id)
                {
                    // A buff scaled by HP modification is replaced rather than refreshed, so that
                    // its value is computed again from the current HP.
                    if (buffObject.CheckisHPModified())
                    {
                        RemoveCurrentBuff(m_efficientBuffList[i]);
                    }
                    else if (buff.m_buffState)
                    {
                        // An applied match gets a new start time and its visual and icon redrawn.
                        // On a sync add, the rage system is told once per call.
                        buff.m_buff.m_startTime = GameRoot.m_gameTime;
                        isEffective = true;
                        if (GameState.GetGameType() != GameType.TYPE_CutScene)
                        {
                            if (isRTPVPAdd && !hasEffect)
                            {
                                PlayerRageSys.Instance.HandleBuffer(buffObject, true);
                                hasEffect = true;
                            }

                            UpdateEffect(buff, isRTPVPAdd);
                            UpdateIco(buff);
                        }
                        isNewCtl = true;
                    }
                    else
                    {
                        // A match that never applied only has its timer restarted.
                        buff.m_buff.m_startTime = GameRoot.m_gameTime;
                        isEffective = true;
                    }
                }
            }
        }
        // In real-time PVP, a buff is stored only when it is new, carries a client key, or
        // refreshed an active effect, and only when it comes from the local player, from self, or
        // from a sync. A refreshed duplicate is stored with m_noEffect set, so it shows but does
        // not apply twice.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() && !(buffObject.m_targetCreature is CRTMonster))
        {
            if ((!isEffective || buffObject.m_clientKey != 0 || isNewCtl) && ((buffObject.m_fromCreature != null && buffObject.m_fromCreature.m_rid == CAccMgr.Instance.RID) ||
                                                                              (buffObject.m_eSourceType == BuffSourceType.BST_Self || buffObject.m_isRTPVP)))
            {
                if (isEffective)
                {
                    buffObject.m_noEffect = true;
                }
                m_efficientBuffList.Add(buffObject);
                // Only a locally created, self-targeted, always-active buff is sent to the server.
                // Buffs that came from a sync are not sent back.
                if (!buffObject.m_isRTPVP)
                {
                    if (buffObject.m_targetCreature != null && 
                        buffObject.m_buff.m_effectTarget == (int) BuffTargetType.BTT_Self &&
                        buffObject.m_buff.HasCondition(BuffConditionType.BCT_BuffEffect))
                    {
                        RealTimePVPSys.Instance.AddSyncBuff(
                            buffObject.m_buff.m_id, (int)buffObject.m_causeType, buffObject.m_causeID, buffObject.m_targetCreature.m_rid,
                            buffObject.m_carrierCreature.m_rid, true, buffObject.m_clientKey, buffObject);
                    }
                }
            }
        }
        else
        {
            // Outside real-time PVP any refresh drops the new BuffData, so a match never gets a
            // second copy.
            if (!isEffective)
            {
                m_efficientBuffList.Add(buffObject);
                CPVESys.Instance.PVEDebug(buffObject.m_carrierCreature.name, buffObject.m_buff.m_id, buffObject.m_buff.m_name);
            }
        }
    }

    /// <summary>
    /// Returns the last index holding this exact reference, or -1, so callers act only on buffs
    /// still in the active list.
    /// </summary>
    private int GetIndex(BuffData buffObject)
    {
        int index = -1;
        for (int i = 0; i < m_efficientBuffList.Count; i++)
        {
            if (m_efficientBuffList[i] == buffObject)
            {
                index = i;
            }
        }
        return index;
    }

    /// <summary>
    /// A buff that has applied its effect is reversed properly. One that never applied is simply
    /// dropped from the list.
    /// </summary>
    private void RemoveBuff(BuffData buffObject)
    {
        // Only a buff still in the active list is touched.
        int index = GetIndex(buffObject);
        if (index != -1)
        {
            if (buffObject.m_buffState)
            {
                RemoveCurrentBuff(m_efficientBuffList[index]);
            }
            else
            {
                m_efficientBuffList.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// Like the two helpers below, this writes only when the buff is still in the active list,
    /// which it finds by a linear scan.
    /// </summary>
    private void UpdateBuffStartTime(BuffData buffObject, float startTime)
    {
        int index = GetIndex(buffObject);
        if (index != -1)
        {
            BuffData buff = m_efficientBuffList[index];
            buff.m_buff.m_startTime = startTime;
        }
    }

    private void UpdateIntervalStartTime(BuffData buffObject, float time)
    {
        int index = GetIndex(buffObject);
        if (index != -1)
        {
            BuffData buff = m_efficientBuffList[index];
            buff.m_buff.m_intervalStartTime = time;
        }
    }

    private void UpdateBuffDelayTime(BuffData buffObject)
    {
        int index = GetIndex(buffObject);
        if (index != -1)
        {
            BuffData buff = m_efficientBuffList[index];
            // The delay runs down in frame time, and keeps running while isInPeerless holds start
            // times still.
            buff.m_buff.m_delayTime -= Time.deltaTime;
        }
    }
    
    /// <summary>
    /// Returns the first active buff with this id whose carrier has this rid, or null.
    /// </summary>
    public BuffData GetBuff(int buffID,long creatureID)
    {
        for (int i=0; i< m_efficientBuffList.Count; ++i)
        {
        	if (m_efficientBuffList[i].m_buff.m_id == buffID && m_efficientBuffList[i].m_carrierCreature.m_rid == creatureID)
	        {
	        	return m_efficientBuffList[i];
	        }
        }
        return null;
    }
    
    //判断是不是硬霸体
    private bool CheckIsHardEffect(CBuff buff)
	{
		if(buff != null)
    	{
    		if(buff.m_effectType == (int)BuffEffectType.BET_Dizziness||
	    		buff.m_effectType == (int)BuffEffectType.BET_Frozen||
	    		buff.m_effectType == (int)BuffEffectType.BET_ChangeMoveSpeed)
	    	{
	    		return true;
	    	}
    	}

    	return false;
	}
    
    // 只有被击玩家(是主角绑定的宠物)盾buff特效清除
    private void RemoveShieldBuffFX(Creature creature)
    {
        if(creature!=null && creature.gameObject!=null)
        {
            // Hides the child with this fixed clone name under the creature, without destroying
            // it.
            Transform shieldFx = TortaDorUITools.GetTrans(creature.transform, "buff_quantao_huodun(Clone)");
            if (shieldFx != null)
            {
                TortaDorUITools.SetActive(shieldFx,false);
            }   
        }
    }

    /// <summary>
    /// The valid start time is stamped so that copies of the same trigger buff added at different
    /// times stay separate entries.
    /// </summary>
    private void AddNotActiveBuff(BuffData buffObject, bool isRTPVPAdd = false)
    {
        buffObject.m_buff.m_fValidStartTime = GameRoot.m_gameTime;
        // No duplicate check is made; every call adds an entry.
        buffObject.m_carrierCreature.m_initBuffList.Add(buffObject);
    }
    

    /// <summary>
    /// Payload for UI_Msg_ShowBuffTips: the buff kind, its text and the carrier it shows over.
    /// </summary>
    public class BuffText
    {
        public int buffKind;
        public string buffText;
        public Creature creature;
        public BuffText(int buffKind, string buffText, Creature creature)
        {
            this.buffKind = buffKind;
            this.buffText = buffText;
            this.creature = creature;
        }
    }
    
    /// <summary>
    /// Numbers for m_effectType, switched on by UpdateSelfEffeect and RemoveCurrentBuff. Example:
    /// 21 is the shield that HandelChangeShield adds and clamps.
    /// </summary>
    public enum BuffEffectType
    {
        BET_None = 0,
        BET_Attribute = 1,
        BET_BloodReturn = 2,
        BET_Damage = 3,
        BET_TriggerBuff = 4,
        BET_ModifyModel = 5,
        BET_Absorb = 6,
        BET_SuperArmor = 7,
        BET_Invincible = 8,
        BET_Dizziness = 9,
        BET_ChangeRageValue = 10,
        BET_Coin = 11,
        BET_Frozen = 12,
        BET_ChangeMoveSpeed = 13,
        BET_AddBloodReturnCoef = 14,
        BET_Suicide = 15,
        BET_CardBuffDamage = 16,
        BET_ChangeWeaponAttribute = 17,
        BET_Resurrect = 18,
        BET_SuperArmorDamage = 19,
        BET_Clensing = 20,
        BET_ChangeShield  = 21,
        BET_LargeSuperArmor = 22,
        BET_CleanBuffById = 23,
        BET_CleanBuffByType = 24,
        BET_ImmuneBuffByType = 25,
        BET_ReduceBloodCoef = 26,
    }

    public enum BuffEffectPos
    {
        BEP_Head = 0,
        BEP_Bip = 1,
        BEP_Foot = 2,
    }
    
    /// <summary>
    /// Numbers for m_effectId, read by ModifyAttribute; BEIdT_EndDamageRate has no case there.
    /// </summary>
    public enum BuffEffectIdType
    {
        BEIdT_MaxHp = 0,
        BEIdT_PhysicalAttack = 1,
        BEIdT_PhysicalDefense = 2,
        BEIdT_MagicDefense = 3,
        BEIdT_Hit = 4,
        BEIdT_Dodge = 5,
        BEIdT_Critical = 6,
        BEIdT_ChangeCritRate = 7,
		BEIdT_AttackedBuffDamageAdd = 8,
		BEIdT_AttackerBuffDamageAdd = 9,
		BEIdT_DodgeRate = 10,
		BEIdT_HitRate = 11,
        BEidT_Tenacity = 12,
        BEIDT_CritValueRate = 13,//暴击伤害系数
        BEIdT_EndDamageAdd = 14,
        BEIdT_EndDamageRate = 15,
    }

    /// <summary>
    /// Handlers apply on BS_Buff and reverse on BS_DeBuff.
    /// </summary>
    public enum BuffState
    {
        BS_Buff = 0,
        BS_DeBuff = 1,
    }

    /// <summary>
    /// Compared with a particle's m_pos in AddFx; only BDP_PlayerStartPos changes what happens
    /// there.
    /// </summary>
    public enum BuffDisplayPos
    {
        BDP_None = 0,
        BDP_Head = 1,
        BDP_Body = 2,
        BDP_Foot = 3,
        BDP_Bonus = 4,
        BDP_PlayerBody = 5,
        BDP_PlayerStartPos = 6
    }

    /// <summary>
    /// Values of m_buffArea.m_type, switched on in HandleArea.
    /// </summary>
    public enum BuffAreaType
    {
        BAT_None = 0,
        BAT_Circle = 1,
        BAT_Rectangle = 2,
        BAT_Sector = 3,
    }

    /// <summary>
    /// m_effectTarget 0, 1 and 2 pick self, enemy and friends in UpdateEfficientBuff; GetTargetType
    /// also handles BTT_AllCreature.
    /// </summary>
    public enum BuffTargetType
    {
        BTT_Self = 0,
        BTT_Enemy = 1,
        BTT_Friends = 2,
        BTT_AllCreature = 3,
        BTT_Target = 4,
        BTT_Num = 5,
    }

    /// <summary>
    /// BCT_BuffEffect marks an always-active buff; a buff without it waits in its carrier's list
    /// until its condition fires.
    /// </summary>
    public enum BuffConditionType
    {
        BCT_MIN = -1,
        BCT_BuffEffect = 0,
        BCT_Attack = 1,
        BCT_Attacked = 2,
        BCT_Critical = 3,
        BCT_Criticaled = 4,
        BCT_Dodge = 5,
        BCT_Miss = 6,
        BCT_HPLequal = 7,
        BCT_Hit = 8,
        BCT_GainRage = 9,
        BCT_SummonCard = 10,
        BCT_KOMonster = 11,
        BCT_GameOver = 12,
        BCT_HPModified = 13,
        BTC_TimeReach = 14,
        BCT_Resurrect = 15,
        BCT_HasBuffID = 16,
        BCT_HasBuffType = 17,
        BCT_HPReturn = 18,
        BCT_HPOverPrecent = 19,
        BCT_MAX = 20,
        BCT_HasBuffTypeBegin = 41,
        BCT_HasBuffTypeEnd = 45,
        BCT_HasBuffIDBegin = 46,
        BCT_HasBuffIDEnd = 50,
        Type_HpLossUnder = 51,
        Type_HpModify = 52,
        Type_Period = 53,
    }

    /// <summary>
    /// Values of m_damageType, checked against the weapon's damage type.
    /// </summary>
    public enum BuffDamageType
    {
        None = 0,
        Physical = 1,
        Magic = 2,
    }
}
