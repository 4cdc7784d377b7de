
/*
 * Spawns floating damage text over creatures, keeps head bars, markers and damage popups pinned to
 * their targets on screen, runs the local player's charge-skill bar, and drives the tutorial and
 * cutscene UI. AddDamagePopup picks a prefab type and a label style, takes a pooled popup object,
 * fixes its world hit point and registers it in m_DamagePopupList. Each call to
 * UpdateAttackElementsPos then re-projects every tracked element and returns popups to the pool
 * after 0.8 seconds. It also drops tracked entries that SetPosition hides. The charge-skill
 * handlers share the m_chargeSkill* fields: start fills them, update advances them, and release or
 * break resets them. InitCutScene caches the HUD transforms once, and HandleCutSceneTrigger maps
 * door ids to HUD visibility presets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class HandlePlayWindow : WindowRoot
{
    #region 显示、隐藏血条
    /// <summary>
    /// The popup type comes from an if/else chain where the first match wins. It sets both the
    /// shared field m_damagePopupPrefabName and mDamagePop.damageType. GetDamagePopup and
    /// PutDamagePopup are keyed only by damageType, so damageType must not change between fetch and
    /// return.
    /// </summary>
    void AddDamagePopup(Creature mCreature, DamagePopup mDamagePop)
    {
        // An early return here happens before any pooled object is fetched, so nothing needs to be
        // given back.
        if (mCreature == null || mCreature.transform == null)
            return;
        // showGuiBi picks the first of the two label-style chains below. The prefab chain and a
        // player-monster parry can set it. In real-time PVP it is recomputed from the creature
        // type alone.
        bool showGuiBi = false;
        // 是玩家怪物
        bool isPlayerMonsterCreature = mCreature.m_creatureData is PlayerMonsterData;
        // 翻牌
        bool isCardMode = (GameState.GetGameType() == GameType.TYPE_Snatch
            || GameState.GetGameType() == GameType.TYPE_YunBiao);
        // 宝石副本
        bool isGuildGBMode = (GameState.GetGameType() == GameType.TYPE_Expedition);
        // 是否为自己的boss怪物精英
        bool isSelfBossPlayer = (m_bossCreature != null && m_bossCreature.m_creatureData is PlayerMonsterData);

        // 是否为玩家id
        bool isPlayerId = mCreature.m_creatureData is PlayerData;
        // 实时pvp直接用暴击
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() && mCreature is CRTPVPPlayer && !mDamagePop.m_addBlood)
        {
            // The two real-time PVP branches exclude heals. Any popup with m_addBlood therefore
            // reaches the RETRUN branch, whatever the creature or mode.
            m_damagePopupPrefabName = "DamageLabel_pvp";
            mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.BATTLE;
        }
        else if (RealTimePVPSys.Instance.CheckIsRTPVPState() && mCreature is CPlayer && !mDamagePop.m_addBlood)
        {
            m_damagePopupPrefabName = "PlayerDamageLabel_pvp";
            mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.SELF;
        }
        else if (mDamagePop.m_addBlood)
        {
            m_damagePopupPrefabName = "bloodReturn";
            mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.RETRUN;
        }
        else if (isPlayerMonsterCreature && isCardMode && mDamagePop.mIsCardCreature)
        {
            // Card creatures of player-monsters in card mode are caught here, so the nested
            // card/expedition branch below only sees non-card popups.
            m_damagePopupPrefabName = "cardCreatureDamageLabel";
            mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.CARD;
        }
        else
        {
            // For player-monsters in card or expedition mode, a parry gets the SELF prefab and any
            // other hit gets BATTLE.
            if (isPlayerMonsterCreature && (isCardMode ||isGuildGBMode))
            {
                // 翻牌模式
                if (!mDamagePop.mIsParry)
                {
                    m_damagePopupPrefabName = "DamageLabel";
                    mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.BATTLE;
                }
                else
                {
                    m_damagePopupPrefabName = "PlayerDamageLabel";
                    mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.SELF;
                }
            }
            // 非翻牌模式
            else if ((isPlayerId && (!isSelfBossPlayer))
                || mCreature.type == PointType.PT_NPC)
            {
                // This is reached by PlayerData creatures while the boss is not a player-monster,
                // and by NPC points. Both also switch to the showGuiBi label chain.
                showGuiBi = true;
                m_damagePopupPrefabName = "PlayerDamageLabel";
                mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.SELF;
            }
            else if (mDamagePop.mIsCardCreature)
            {
                m_damagePopupPrefabName = "cardCreatureDamageLabel";
                mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.CARD;
            }
            else if (mDamagePop.m_isCallEnemy)
            {
                m_damagePopupPrefabName = "PlayerDamageLabel";
                mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.SELF;
            }
            else
            {
                m_damagePopupPrefabName = "DamageLabel";
                mDamagePop.damageType = (int)DamagePopup.DAMAGE_TYPT.BATTLE;
            }
        }

        // The returned object comes from a pool. Its children keep the state of their last use, so
        // the label, tweens and parent are all set again below.
        GameObject go = GetDamagePopup(mDamagePop.damageType);

        Transform mTrans = go.transform;
        SetActive(mTrans, true);

        // A parry on a player-monster forces the showGuiBi chain even when the prefab chain left
        // it false.
        if (isPlayerMonsterCreature && mDamagePop.mIsParry)
            showGuiBi = true;

        // This overrides every earlier value. For example, in RTPVE or team-boss mode a CRTMonster
        // gets false, but in plain real-time PVP the same CRTMonster gets true.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (RealTimePVPSys.Instance.CheckIsRTPVE() || RealTimePVPSys.Instance.CheckIsPveTeamBoss())
            {
                // 实时pvp pve
                showGuiBi = mCreature is CRTPVPPlayer ? false : mCreature is CRTMonster ? false : true;
            }
            else
            {
                // 实时pvp
                showGuiBi = (mCreature is CRTPVPPlayer) ? false : true;
            }
        }
        Transform typeLabelTran = null;
        string labelStyle = "";

        // The default style is Player_Miss_label for card creatures and Parry_label for others.
        // Only positive or zero damage switches it to Normal_label. In this chain only negative
        // damage counts as a miss.
        if (showGuiBi)
        {
            if (mDamagePop.mIsCardCreature)
            {
                labelStyle = "Player_Miss_label";
            }
            else
            {
                labelStyle = "Parry_label";
            }
            if (mDamagePop.mIsParry)
            {
                // Zero parry damage shows the bare text; otherwise the number is appended, for
                // example damage 35 gives "parry35".
                if (mDamagePop.mDamage == 0)
                    mDamagePop.mShowText = "parry";
                else
                    mDamagePop.mShowText = "parry" + mDamagePop.mDamage;
            }
            // MISS3
            else if (mDamagePop.mDamage < 0)
            {
                // misImmune values 1 to 3 choose a specific text; any other value falls back to
                // "miss".
                if (mDamagePop.misImmune == 1)
                    mDamagePop.mShowText = "wumian";
                else if (mDamagePop.misImmune == 2)
                    mDamagePop.mShowText = "momian";
                else if (mDamagePop.misImmune == 3)
                    mDamagePop.mShowText = "kongmian";
                else
                    mDamagePop.mShowText = "miss";
            }
            // 正常伤害5
            else if (mDamagePop.mDamage > 0)
            {
                // m_parrayNew prepends a fixed prefix, for example damage 120 gives "gedan120".
                mDamagePop.mShowText = (mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
                labelStyle = "Normal_label";
            }
            else
            {
                // Zero damage without a parry sets only the style. mShowText keeps whatever it
                // held, and if it was never set the null check further down ends the method.
                labelStyle = "Normal_label";
            }
        }
        // 免死
        else if (mDamagePop.m_isResurrectBuff)
        {
            // The resurrect buff is tested before any damage case, so its text replaces the number
            // even on a hit.
            mDamagePop.mShowText = "mian";
            labelStyle = "Miss_label";
        }
        else if (mDamagePop.mIsParry && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // Outside real-time PVP, a parry that is not in the showGuiBi chain falls through to
            // the damage branches and shows as a plain number.
            if (mDamagePop.mDamage == 0)
                mDamagePop.mShowText = "parry";
            else
                mDamagePop.mShowText = "parry" + mDamagePop.mDamage;

            labelStyle = "Parry_label";
        }
        // MISS3
        else if (mDamagePop.mDamage <= 0)
        {
            // Unlike the showGuiBi chain, zero counts as a miss here. For example, damage 0 with
            // misImmune 0 shows "miss".
            if (mDamagePop.misImmune == 1)
                mDamagePop.mShowText = "wumian";
            else if (mDamagePop.misImmune == 2)
                mDamagePop.mShowText = "momian";
            else if (mDamagePop.misImmune == 3)
                mDamagePop.mShowText = "kongmian";
            else
                mDamagePop.mShowText = "miss";

            // Called enemies show their miss text with the parry style instead of the miss style.
            if (mDamagePop.m_isCallEnemy)
                labelStyle = "Parry_label";
            else
                labelStyle = "Miss_label";
        }
        // 暴击
        else if (mDamagePop.mIsCrit)
        {
            // Crits are only reached with positive damage, because every value of zero or less was
            // handled above.
            mDamagePop.mShowText = ( mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
            labelStyle = "Crit_label";
        }
        // 正常伤害5
        else
        {
            mDamagePop.mShowText = (mDamagePop.m_parrayNew ? "gedan" : "") + mDamagePop.mDamage;
            labelStyle = "Normal_label";
        }
        // The style name must match a child of the pooled prefab. Otherwise an error is logged and
        // the method returns before the popup is positioned or registered.
        typeLabelTran = GetTrans(mTrans, labelStyle);

        if (typeLabelTran == null)
        {
            CDebug.LogError("Prefab " + mTrans.name + "don't have child named " + labelStyle);
            return;
        }

        // ShowChild switches on the chosen style child; the other style children stay in whatever
        // state they already had.
        ShowChild(mTrans, labelStyle, true);

        if (mDamagePop == null || mDamagePop.mShowText == null)
        {
            return;
        }

        SetLabel(typeLabelTran, mDamagePop.mShowText);
        //单暴击显示
        Transform doubleTran = GetTrans(typeLabelTran, "double");
        // Only prefabs whose label has a "double" child take part. With mIsCollapse that child is
        // moved to half the label width, so it sits at the label's right edge.
        if (doubleTran != null && !showGuiBi && mDamagePop.mDamage > 0)
        {
            if (mDamagePop.mIsCollapse)
            {
                UIWidget label = typeLabelTran.GetComponent<UIWidget>();
                SetActive(doubleTran, true);
                doubleTran.localPosition = new Vector3(label.width / 2, doubleTran.localPosition.y, 0);
            }
            else
            {
                SetActive(doubleTran, false);
            }
        }
        SetActive(doubleTran, false);

        // Tweens are restarted on every spawn because pooled labels would otherwise keep their
        // finished tween state.
        PlayTweensInChildren(typeLabelTran, true);

        // The popup is moved under the popup container and reset to unit scale, whichever parent
        // it had in the pool.
        mTrans.parent = GetTrans("DamagePopupList");
        mTrans.localScale = Vector3.one;
        mDamagePop.mTrans = mTrans;
        // mStartTime drives the 0.8-second expiry in UpdateAttackElementsPos.
        mDamagePop.mStartTime = GameRoot.m_gameTime;
        if (mCreature.transform != null)
        {
            // The height is the CharacterController height, or else the BoxCollider height, times
            // the x scale, plus 0.5. For example, height 2 at scale 1.5 gives 3.5 units above the
            // pivot.
            float offsetPos;
            if (mCreature.transform.GetComponent<CharacterController>() != null)
                offsetPos = (mCreature.transform.GetComponent<CharacterController>().height * mCreature.transform.localScale.x) + 0.5f;
            else
                offsetPos = (mCreature.transform.GetComponent<BoxCollider>().size.y * mCreature.transform.localScale.x) + 0.5f;
            // The hit point is fixed at spawn. UpdateAttackElementsPos projects mHitPos, so the
            // popup stays over the spot where the hit landed even if the creature moves.
            mDamagePop.mHitPos = mCreature.transform.position + new Vector3(0, offsetPos, 0);
            m_DamagePopupList.Add(mDamagePop, mCreature);
            // lastShowTime is now and duration is 1, so the timeout branch of SetPosition cannot
            // fire. Its death, inactive and invincibility checks can still hide the popup, and the
            // result is ignored, so the popup stays registered.
            SetPosition(mTrans, mCreature, GameRoot.m_gameTime, 1, HeadIconType.HP);
        }
    }


    //蓄力条显示相关设置
    private void HanleChargeSkillStart(float chargeSkillTime, Creature creature)
    {
        // Only the local account's creature drives the bar; charge events from other creatures are
        // ignored.
        if (creature.m_rid != CAccMgr.Instance.RID)
            return;

        // A start while a charge is already running is ignored, so the original start time and
        // duration are kept.
        if (m_isChargeSkillStart == false)
        {
            SetActive(GetTrans("ChargeSkillRoot"), true);
            m_chargeSkillDurationTime = chargeSkillTime;
            m_chargeSkillStartTime = GameRoot.m_gameTime;
            m_isChargeSkillStart = true;
            m_chargeSkillPercent = 0;
            m_chargeSkillCreature = creature;
            // The bar is placed once at head height with no extra offset. UpdateChargeSkill only
            // changes the fill, so the bar stays where it was placed.
            float offsetPos2 = (m_chargeSkillCreature.transform.GetComponent<CharacterController>().height * m_chargeSkillCreature.transform.localScale.x);
            Vector3 skillPos = m_chargeSkillCreature.transform.position + new Vector3(0, offsetPos2, 0);
            GetTrans("ChargeSkillRoot").localPosition = WorldToScreenPos(skillPos);
        }
    }

    /// <summary>
    /// Progress is elapsed time divided by duration. For example, a start at 10 with duration 2
    /// gives slider and percent 0.5 at time 11. At 12 or later the charge ends with percent 1.
    /// </summary>
    private void UpdateChargeSkill()
    {
        // The bar is hidden and zeroed here only when no charge is running and the level is in the
        // player-died state.
        if (m_isChargeSkillStart == false && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            m_isChargeSkillStart = false;
            SetActive(GetTrans("ChargeSkillRoot"), false);
            m_chargeSkillPercent = 0;
        }

        if (m_isChargeSkillStart)
        {
            m_hasChargeSkillRunTime = GameRoot.m_gameTime - m_chargeSkillStartTime;
            if (m_hasChargeSkillRunTime < m_chargeSkillDurationTime)
            {
                SetSlider(GetTrans("ChargeSkillRoot"), (GameRoot.m_gameTime - m_chargeSkillStartTime) / m_chargeSkillDurationTime);
                m_chargeSkillPercent = m_hasChargeSkillRunTime / m_chargeSkillDurationTime;
            }
            else
            {
                // With zero duration the elapsed time is never below it, so execution lands here.
                // The bar is hidden with percent 0 and m_isChargeSkillStart stays set.
                if (m_chargeSkillDurationTime == 0)
                {
                    //拒绝除0异常
                    m_chargeSkillPercent = 0;
                    SetActive(GetTrans("ChargeSkillRoot"), false);
                }
                else
                {
                    // Clearing the flag makes the full-charge shake fire only once. The percent
                    // stays at 1 until release or break, so a late release still sends full
                    // charge.
                    m_isChargeSkillStart = false;
                    m_hasChargeSkillRunTime = m_chargeSkillDurationTime;
                    //气力条满了触发震动
                    m_eventSystem.AddEventNow(EEventType.ShakeCamera, float.MaxValue, 0.41f);
                    m_chargeSkillPercent = 1f;
                }
            }
        }
    }

    //长按蓄力技能触发死亡，应直接释放技能
    private void HandleChargeSkillBtnRelease(SkillMessageType messageType)
    {
        // The damage event reads m_chargeSkillPercent before it is zeroed below, so the order
        // matters. For example, releasing halfway through sends 0.5.
        if (messageType == SkillMessageType.ReleaseSkillBtn)
        {
            m_eventSystem.AddEventNow(EEventType.ChargeSkillDamage, m_chargeSkillPercent, CAccMgr.Instance.RID);
            m_isChargeSkillStart = false;
            m_eventSystem.AddEventNow(EEventType.ShakeCamera, -0.5f, 0.41f);
            SetActive(GetTrans("ChargeSkillRoot"), false);
            m_chargeSkillPercent = 0;
        }
    }

    /// <summary>
    /// A break resets the same state as a release but sends no damage event, and it also clears
    /// m_isChargeSkillReady.
    /// </summary>
    private void HandleCharteSkillBreak()
    {
        m_chargeSkillPercent = 0;
        m_isChargeSkillStart = false;
        m_isChargeSkillReady = false;
        SetActive(GetTrans("ChargeSkillRoot"), false);
    }

    private void BossCollapseStart()
    {
        SetActive(GetTrans(fx_bossbenkuiName), true);
    }

    private void BossCollapseEnd()
    {
        SetActive(GetTrans(fx_bossbenkuiName), false);
    }

    /// <summary>
    /// Each group is rebuilt through a temp dictionary because entries cannot be removed while the
    /// dictionary is enumerated. Only entries for which SetPosition returns true are copied back.
    /// Dropped entries are untracked, and their transforms are left inactive.
    /// </summary>
    void UpdateAttackElementsPos()
    {
        temp.Clear();
        // monster head info
        foreach (KeyValuePair<Creature, CreatureHP> pair in m_monsterHPList)
        {
            Creature creature = pair.Key;
            Transform tran = pair.Value.m_trans;
            float lastAttackedTime = pair.Value.m_lastAttackedTime;
            // Monster bars use the last-hit time with a 2-second window. A non-elite CMonster's
            // bar is hidden and dropped 2 seconds after its last hit, while players and elites
            // stay tracked.
            if (SetPosition(tran, creature, lastAttackedTime, 2, HeadIconType.HP))
            {
                temp.Add(pair.Key, pair.Value);
            }
        }
        m_monsterHPList.Clear();
        foreach (var pair in temp)
        {
            m_monsterHPList.Add(pair.Key, pair.Value);
        }
        // bloodPopup
        m_needRemoveDamagePPList.Clear();
        foreach (KeyValuePair<DamagePopup, Creature> pair in m_DamagePopupList)
        {
            Transform tran = pair.Key.mTrans;
            // Popups without a transform are skipped and stay in the list.
            if (tran == null)
                continue;
            float startTime = pair.Key.mStartTime;
            // Expired popups go back to the pool under their damageType. They are collected first
            // and removed after the loop, because the dictionary cannot change during enumeration.
            if (GameRoot.m_gameTime - startTime >= 0.8f)
            {
                m_needRemoveDamagePPList.Add(pair.Key);
                PutDamagePopup(pair.Key.damageType, tran);
            }
            else
            {
                // Live popups are re-projected every call, so they track camera movement over
                // their fixed world hit point.
                tran.localPosition = WorldToScreenPos(pair.Key.mHitPos);
            }
        }
        for (int i = 0; i < m_needRemoveDamagePPList.Count; i++)
        {
            m_DamagePopupList.Remove(m_needRemoveDamagePPList[i]);
        }

        //////////////////////////////////////////////////////////////////////////
        // bossDoorFlag
        temp_doorFlag.Clear();
        foreach (KeyValuePair<Creature, Transform> pair in m_doorFlagList)
        {
            Creature creature = pair.Key;
            Transform tran = pair.Value;
            // Passing -1 disables the timeout, and AttackTips places the flag one unit above the
            // creature's pivot.
            if (SetPosition(tran, creature, -1, -1, HeadIconType.AttackTips))
            {
                temp_doorFlag.Add(pair.Key, pair.Value);
            }
        }
        m_doorFlagList.Clear();
        foreach (var pair in temp_doorFlag)
        {
            m_doorFlagList.Add(pair.Key, pair.Value);
        }
        //////////////////////////////////////////////////////////////////////////
        // 竞技场 抢怪boss显示血量
        temp_PlayerMonsterHeadData.Clear();
        foreach (KeyValuePair<Creature, CFightInfoSys.CEnemyMonsterData> pair in m_PlayerMonsterHeadData)
        {
            Creature creature = pair.Key;
            Transform tran = pair.Value.m_nameTrans;
            // Arena and snatch boss name bars use the HP anchor with no timeout, so they stay
            // until the creature dies, deactivates or disappears.
            if (SetPosition(tran, creature, -1, -1, HeadIconType.HP))
            {
                temp_PlayerMonsterHeadData.Add(pair.Key, pair.Value);
            }
        }
        m_PlayerMonsterHeadData.Clear();
        foreach (var pair in temp_PlayerMonsterHeadData)
        {
            m_PlayerMonsterHeadData.Add(pair.Key, pair.Value);
        }

        //////////////////////////////////////////////////////////////////////////
        // m_gbFlag
        temp_GBFlag.Clear();
        foreach (KeyValuePair<GameObject, Transform> pair in m_gbFlagList)
        {
            GameObject creature = pair.Key;
            Transform tran = pair.Value;
            // The GameObject overload hides and drops the flag once its trigger reports m_hasEnter
            // above zero.
            if (SetPosition(tran, creature))
            {
                temp_GBFlag.Add(pair.Key, pair.Value);
            }
        }
        m_gbFlagList.Clear();
        foreach (var pair in temp_GBFlag)
        {
            m_gbFlagList.Add(pair.Key, pair.Value);
        }
        //////////////////////////////////////////////////////////////////////////
        // 组队场
        temp_GuildGB.Clear();
        foreach (KeyValuePair<Creature, Transform> pair in m_GuildFuBenGBList)
        {
            Creature creature = pair.Key;
            Transform tran = pair.Value;
            // Team-dungeon bars also have no timeout and stay tracked until one of the SetPosition
            // hide checks fails.
            if (SetPosition(tran, creature, -1, -1, HeadIconType.HP))
            {
                temp_GuildGB.Add(pair.Key, pair.Value);
            }
        }
        m_GuildFuBenGBList.Clear();
        foreach (var pair in temp_GuildGB)
        {
            m_GuildFuBenGBList.Add(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// The checks run in order: missing object, death, inactive object, then an invincible
    /// below-elite CMonster. Each of these hides the transform and returns false. A -1 in either
    /// time argument skips the timeout check entirely.
    /// </summary>
    bool SetPosition(Transform trans, Creature creature, float lastShowTime = -1, float duration = -1, HeadIconType type = HeadIconType.HP)
    {
        if (creature == null || creature.gameObject == null)
        {
            SetActive(trans, false);
            return false;
        }

        if (creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            SetActive(trans, false);
            return false;
        }

        if (!creature.gameObject.activeSelf)
        {
            SetActive(trans, false);
            return false;
        }

        // Any quality value below MS_ELITE counts as non-elite, both here and in the timeout check
        // below.
        if (creature.GetInvincilbe() && creature is CMonster && ((CMonster)creature).m_monsterData.m_quality < (int)MonsterData.MONSTERQUALITY.MS_ELITE)
        {
            SetActive(trans, false);
            return false;
        }

        /// 无限制更新血条信息
        if (-1 == lastShowTime || -1 == duration)
        {
            SetPos(creature, trans, type);
            return true;
        }

        // For example, with lastShowTime 5, duration 2 and game time 7.5, the elapsed 2.5 is at
        // least 2. A non-elite CMonster is then hidden, while a CPlayer or an elite is still
        // positioned.
        if (GameRoot.m_gameTime - lastShowTime >= duration)
        {
            if (!(creature is CPlayer))
            {
                if (creature is CMonster)
                {
                    MonsterData data = (MonsterData)creature.m_creatureData;
                    if (data.m_quality < (int)MonsterData.MONSTERQUALITY.MS_ELITE)
                    {
                        SetActive(trans, false);
                        return false;
                    }
                }
            }
        }
        SetPos(creature, trans, type);
        return true;
    }
    /// <summary>
    /// This overload serves plain GameObjects without creature state; the only reason to hide is
    /// the trigger's enter count.
    /// </summary>
    bool SetPosition(Transform trans, GameObject creature)
    {
        if (creature.transform.GetComponent<StropTriggerBoxColider>() != null && creature.transform.GetComponent<StropTriggerBoxColider>().m_hasEnter > 0)
        {
            SetActive(trans, false);
            return false;
        }
        SetPos(creature, trans);
        return true;
    }
    private void SetPos(GameObject creature, Transform trans)
    {
        // The anchor is half of (box height times y scale plus 0.5). For example, size.y 4 at
        // scale 1 gives 2.25 units above the pivot.
        float offsetPos = (creature.transform.GetComponent<BoxCollider>().size.y * creature.transform.localScale.y) + 0.5f;
        var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos / 2, 0);
        trans.localPosition = WorldToScreenPos(singleUpdatePos);
    }
    /// <summary>
    /// Anchor rules are tried in order, and AttackTips wins over any creature kind. For every other
    /// type, a creature without m_fightLogic leaves the transform untouched.
    /// </summary>
    private void SetPos(Creature creature, Transform trans, HeadIconType type = HeadIconType.HP)
    {
        if (type == HeadIconType.AttackTips)
        {
            var singleUpdatePos = creature.transform.position + new Vector3(0, 1, 0);
            trans.localPosition = WorldToScreenPos(singleUpdatePos);
        }
        else if (creature.m_fightLogic != null && creature.m_fightLogic is BeautyGrilBrokenAIController && !(creature is ShanZhaiDoorCreature) && !(creature is NoBoneCreatureBroken) && !(creature is CMonster))
        {
            // 水晶是什么奇葩魔性的东西，这类东西存在实例的意义到底在哪里？？？
            float offsetPos = (creature.transform.GetComponent<CharacterController>().height * creature.transform.localScale.x) + 0.5f;
            // This branch uses the CharacterController height with x scale, halved, so the bar
            // sits near the middle of the body rather than above it.
            var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos / 2, 0);
            trans.localPosition = WorldToScreenPos(singleUpdatePos);
        }
        else if (creature.m_fightLogic != null && creature is ShanZhaiDoorCreature)
        {
            // 山寨门怪物
            float offsetPos = (creature.transform.GetComponent<BoxCollider>().size.y * creature.transform.localScale.y) + 0.5f;
            var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos / 2, 0);
            trans.localPosition = WorldToScreenPos(singleUpdatePos);
        }
        else if (creature.m_fightLogic != null && creature is TouShiCheAttackCityCreature)
        {
            // 投石车怪物
            float offsetPos = (creature.transform.GetComponent<BoxCollider>().size.y * creature.transform.localScale.y) + 1f;
            // Catapults use the full offset plus 1 instead of a halved one, so the bar sits above
            // the model.
            var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos, 0);
            trans.localPosition = WorldToScreenPos(singleUpdatePos);

            //投石车头血根据位置转向
            Transform fgBar = GetTrans(trans, "progressbg");
            // The rotation is reset on every call, so a flip from a previous frame does not stick
            // once the catapult is back on the right half.
            fgBar.localEulerAngles = new Vector3(0, 0, 0);
            //屏幕大小
            float screenWidth = Screen.width * 1f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
            if (trans.localPosition.x < screenWidth / 2)
            {
                //位置颠倒，血条向右了
                trans.localPosition = new Vector3(trans.localPosition.x + 160, trans.localPosition.y, trans.localPosition.z);
                // On the left half the bar is shifted 160 to the right and turned 180 degrees
                // around Y so it grows the other way.
                fgBar.localEulerAngles = new Vector3(0, 180, 0);
            }
            //X向屏幕外溢出 左孔洞也得算！
            if (trans.localPosition.x < 160)
            {
                // The clamp runs after the shift. For example, x = -200 becomes -40 after the
                // shift and is then clamped to 160. Any x beyond screenWidth is clamped to
                // screenWidth.
                trans.localPosition = new Vector3(160, trans.localPosition.y, trans.localPosition.z);
            }
            if (trans.localPosition.x > screenWidth)
            {
                trans.localPosition = new Vector3(screenWidth, trans.localPosition.y, trans.localPosition.z);
            }
        }
        else if (creature.m_fightLogic != null && creature is CPlayerMonster)
        {
            // Player-monsters use the full height plus 0.3, which is lower than the 0.5 margin
            // used for most creatures.
            float offsetPos = (creature.transform.GetComponent<CharacterController>().height * creature.transform.localScale.x) + 0.3f;
            var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos, 0);
            trans.localPosition = WorldToScreenPos(singleUpdatePos);
        }
        // 陷阱 不显示血条
        else if (creature.m_fightLogic != null)
        {
            if (creature.m_fightLogic is TrapAIController)
            {
            }
            else
            {
                float offsetPos;
                // Monsters with m_aiType 13 use the halved BoxCollider anchor and return early,
                // because the CharacterController path below would read a different component.
                if (creature is CMonster && ((MonsterData)creature.m_creatureData).m_aiType == 13)
                {
                    offsetPos = ((creature).transform.GetComponent<BoxCollider>().size.y * creature.transform.localScale.y) + 0.5f;
                    var singleUpdatePos = creature.transform.position + new Vector3(0, offsetPos / 2, 0);
                    trans.localPosition = WorldToScreenPos(singleUpdatePos);
                    return;
                }
                offsetPos = ((creature).transform.GetComponent<CharacterController>().height * creature.transform.localScale.x) + 0.5f;

                if (creature is CPet)
                {
                    // 飞侠头顶高度特殊处理 大约是12的高度 所以这里偏移下
                    var pet = creature as CPet;
                    PetData data = pet.m_creatureData as PetData;
                    if (pet != null && data != null && data.m_ID == 1016)
                        offsetPos -= 2;
                }

                // For other creatures the bar sits the full scaled controller height plus 0.5
                // above the pivot, less 2 for the pet checked above.
                var singleUpdatePos2 = creature.transform.position + new Vector3(0, offsetPos, 0);
                trans.localPosition = WorldToScreenPos(singleUpdatePos2);
            }
        }
    }

    #endregion
    #region 引导

    /// <summary>
    /// The tutorial transforms and camera are cached only in cutscene mode. The other tutorial
    /// methods below use these fields directly.
    /// </summary>
    private void InitTeachUI()
    {
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            teach_ui_tip = GetTrans("teach_tip");
            NGUITools.SetActive(teach_ui_tip.gameObject, true);

            teach_ui_root = GetTrans("Teach_UI_Root");

            frame_click = GetTrans("frame_click");
            fighter = GetTrans("fighter_root");

            teachCamera = GetTrans("TeachCamera").GetComponent<Camera>();
        }
    }
    void SetFrameFightTarget(Transform trans)
    {
        if (!m_isInitTeachCamera)
        {
            // The teach camera gets an unused layer, and its culling and event masks are limited
            // to that single layer. For example, layer 8 gives mask 256, so it draws and receives
            // clicks only for tutorial UI.
            int leyer = TortaDorWindowMgr.Instance.getUnusedLayer((int)TortaDorWindowMgr.LAYERENUM.CUTSCENE, m_currentTrans, null);
            NGUITools.SetLayer(teach_ui_root.gameObject, leyer);
            teachCamera.cullingMask = 1 << leyer;
            // The depth is set 3 above this window's camera so the tutorial layer draws on top of
            // the HUD.
            TortaDorTools.SetCameraDepth(teachCamera, m_cameraStruct.m_depth + 3);
            m_eventSystem.AddEventNow(EEventType.CutSceneTargetTransrom, (int)TortaDorWindowMgr.CameraType.TeachCamera, GetTrans("TeachCamera").gameObject);
            UICamera ui = TortaDorTools.GetOrAddComponent<UICamera>(teachCamera.gameObject);
            ui.eventReceiverMask = teachCamera.cullingMask;

            SetActive(GetTrans("TeachCamera"), true);
        }

        // Parenting to the target with zero local position moves the marker onto the target.
        // Toggling it off and on restarts components that react to being enabled.
        frame_click.parent = trans;
        frame_click.localPosition = Vector3.zero;
        frame_click.gameObject.SetActive(false);
        frame_click.gameObject.SetActive(true);
        // Setting Transform.parent keeps the world position, so one frame later the marker returns
        // under the tutorial root while staying over the target.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            if (frame_click != null && frame_click.gameObject != null)
                frame_click.parent = teach_ui_root;
        }, Time.deltaTime);

        fighter.parent = trans;
        fighter.localPosition = Vector3.zero;
        fighter.gameObject.SetActive(false);
        fighter.gameObject.SetActive(true);
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            if (fighter != null && fighter.gameObject != null)
                fighter.parent = teach_ui_root;
        }, Time.deltaTime);
        fighter.parent = teach_ui_root;
    }
    void SetTeachFrameFighter(bool isEnable)
    {
        SetActive(frame_click, isEnable);
        SetActive(fighter, isEnable);

        // The Unity object null check also treats a destroyed component as missing. The tween is
        // looked up once and then reused.
        if (!fighterTweenPosition)
        {
            fighterTweenPosition = fighter.GetComponentInChildren<TweenPosition>();
            fighterTweenPosition.enabled = true;
        }

        // Enabling plays the fighter tween forward and raises both markers' UI depth. Disabling
        // stops the tween and lowers the depth again, so AddUIDepth and DelUIDepth stay paired.
        if (isEnable)
        {
            fighterTweenPosition.enabled = true;
            fighterTweenPosition.PlayForward();
            AddUIDepth(frame_click);
            AddUIDepth(fighter);
        }
        else
        {
            fighterTweenPosition.enabled = false;
            DelUIDepth(frame_click);
            DelUIDepth(fighter);
        }
    }
    void SetTecahScale(float scale)
    {
        // Both markers always get the same uniform scale, so they stay matched in size.
        fighter.transform.localScale = new Vector3(scale, scale, scale);
        frame_click.transform.localScale = new Vector3(scale, scale, scale);
    }
    void SetTeachTipAnim(bool isEnable, EnumText text = EnumText.ET_NONE)
    {
        // The tip slides in with PlayForward and out with PlayReverse on the same TweenPosition.
        TweenPosition tc = teach_ui_tip.GetComponent<TweenPosition>();
        if (isEnable)
        {
            AddUIDepth(teach_ui_tip);
            tc.PlayForward();

            // The dialog text is replaced only when a text id is passed; with ET_NONE it keeps its
            // previous text.
            if (EnumText.ET_NONE != text)
                SetLabel(GetTrans("dialog"), TextData.GetText(text));

        }
        else
        {
            DelUIDepth(teach_ui_tip);
            tc.PlayReverse();
        }
    }
    void HandleTeachFrameBtn(GameObject button, bool ispress)
    {
        if (ispress)
        {
            // Only a press acts, and only while m_isSton is set. Clearing it lets one press resume
            // the cutscene per stop, and the joystick is enabled again at the same time.
            if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isSton)
            {
                m_eventSystem.AddEventNow(EEventType.CutScenePause, (int)(TortaDorWindowMgr.CutSceneTriggerType.Click), null);
                m_isSton = false;
                moveJoystic.GetComponent<EasyJoystick>().enable = true;
            }
        }
    }
    #endregion
    #region 引导1-3
    void InitCutScene()
    {
        // The guard makes the lookups and the UIPanel removals run only once. Destroy takes effect
        // at the end of the current frame.
        if (!m_isInitCutScene)
        {
            playWin_top_right = GetTrans("topRight");
            playWin_top_left = GetTrans("topLeft");
            playWin_bot_left = GetTrans("bottom_left");
            t_bottom_right = GetTrans("bottom_right");
            Destroy(playWin_bot_left.GetComponent<UIPanel>());
            Destroy(t_bottom_right.GetComponent<UIPanel>());

            attackRoot = GetTrans("attDefenseRoot");
            peerlessRoot = GetTrans("peerlessRoot");
            mainHandRoot = GetTrans("mainhand");
            offHandRoot = GetTrans("offhand");
            defenseBtn = TortaDorUITools.GetTrans(attackRoot, "defenseBtn");

            cutSceneMaskRoot = GetTrans("CutSceneMaskRoot");
            joystickBtn = GetTrans("joystickBtn");
            attackBtn = GetTrans("attackBtn");
            moveJoystic = GetTrans("Move Joystick");
            Destroy(moveJoystic.GetComponent<UIPanel>());
            skill1Root = GetTrans("skill1Root");
            m_isInitCutScene = true;
        }
    }
    /// <summary>
    /// This coroutine yields through two end-of-frame points and does nothing else.
    /// </summary>
    IEnumerator WaitForTransBottom()
    {
        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();
    }
    private void HandleCutSceneTrigger(int doorId)
    {
        InitCutScene();

        // Door ids 0 to 5 each apply a fixed HUD preset. Any other id only runs InitCutScene.
        switch (doorId)
        {
            case 0:
                HandleHideAll();
                break;
            case 1:
                HandleDisPlayLeft();
                break;
            case 2:
                HandleDisPlayAttack();
                break;
            case 3:
                HandleDisPlayAttackSkill();
                break;
            case 4:
                HandleDisPlayRoll();
                break;
            case 5:
                HandleDisPlayFight();
                break;
        }
    }

    /// <summary>
    /// The same preset as HandleDisPlayRoll, except that the movement joystick is enabled here.
    /// </summary>
    private void HandleDisPlayFight()
    {
        SetActive(playWin_bot_left, true);
        SetActive(playWin_top_left, true);
        SetActive(mainHandRoot, true);
        SetActive(offHandRoot, true);
        SetActive(attackRoot, true);
        SetActive(defenseBtn, true);
        SetActive(peerlessRoot, true);
        // 玩三期需求 所有副本屏除必杀
        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            // The peerless root is enabled above and then disabled here, so in pre-publish builds
            // it ends hidden.
            SetActive(peerlessRoot, false);
        }

        moveJoystic.GetComponent<EasyJoystick>().enable = true;
    }

    private void HandleDisPlayRoll()
    {
        SetActive(playWin_bot_left, true);
        SetActive(playWin_top_left, true);
        SetActive(mainHandRoot, true);
        SetActive(offHandRoot, true);
        SetActive(attackRoot, true);
        SetActive(defenseBtn, true);
        SetActive(peerlessRoot, true);
        // 玩三期需求 所有副本屏除必杀
        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetActive(peerlessRoot, false);
        }
        // Everything is shown here, but movement stays locked with the joystick disabled.
        moveJoystic.GetComponent<EasyJoystick>().enable = false;
    }
    /// <summary>
    /// The top-right panel is hidden here, and none of the display presets in this file turn it on
    /// again.
    /// </summary>
    private void HandleHideAll()
    {
        SetActive(defenseBtn, false);
        SetActive(attackRoot, false);
        SetActive(peerlessRoot, false);
        SetActive(mainHandRoot, false);
        SetActive(offHandRoot, false);
        SetActive(playWin_bot_left, false);
        SetActive(playWin_top_left, false);
        SetActive(playWin_top_right, false);

        moveJoystic.GetComponent<EasyJoystick>().enable = false;
    }
    /// <summary>
    /// Only the left panels and the joystick are turned on, and nothing is hidden, so elements left
    /// visible by earlier presets stay visible.
    /// </summary>
    private void HandleDisPlayLeft()
    {
        SetActive(playWin_bot_left, true);
        SetActive(playWin_top_left, true);
        moveJoystic.GetComponent<EasyJoystick>().enable = true;
    }
    #endregion
}
