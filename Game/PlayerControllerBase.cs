/*
 * Turns player skill input into a buffered key and walks each attack along its linked CCombo
 * chain. HandleEvent maps each SkillMessageType to a key string ("X", "1" to "5", "9", "10",
 * "11"). SetPressAttackKey asks GetPressAttackKeyResult whether that key may start a new combo,
 * cut in over the current one by higher skill priority, or only be buffered inside the current
 * skill's input window. GotoFirstAttack and GotoNextAttack read m_pressAttackKey and m_currAttack
 * to play attacks. AddCD fills two cooldown dictionaries that block keys. Charge-skill release,
 * collision-layer switching and real-time PVP input syncing share that same state.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
public class PlayerControllerBase : FightLogic
{
    public bool m_isSkillMove;

    /// <summary>
    /// Cooldowns keyed by trigger key string; while a key is present, GetPressAttackKeyResult
    /// rejects that key outright.
    /// </summary>
    public Dictionary<string, EvalueVector2> m_coolDownSkillDic = new Dictionary<string, EvalueVector2>();
    /// <summary>
    /// Parallel cooldown table kept by AddCD, always replaced on each call and padded by one extra
    /// second unless it is a charge skill.
    /// </summary>
    public Dictionary<string, EvalueVector2> m_autoAttackCoolDownSkillDic = new Dictionary<string, EvalueVector2>();

    protected bool m_isControlDirection;
    protected bool m_isqteSkill;
    public float m_assaultSkillCDTime = 0;

    protected int m_currentWeaPonIndex = 1;
    //蓄力技能是否已释放
    protected bool m_isChargeSkillRelease;
    //蓄力技能的时间
    protected float m_chargeSkillCollDownTime;
    //蓄力技能的总cd
    protected float m_chargeSkillTotalTime;
    //蓄力技能的百分比
    public float m_chargeskillPrecent;
    /// <summary>
    /// Key whose charge cooldown is still pending; HandleChargeSkillRelease applies it once and
    /// then empties it.
    /// </summary>
    protected string m_chargekey = "";
    //是否无视碰撞
    protected bool m_isIngoreBlock = false;
    //当前播放的是否CutScene的动作
    protected bool m_isCutSceneAnimState = false;
    protected bool m_isChangeWeapon = false;
    //玩家是否开始播放换武器动作，用于触发换武器效果
    protected bool m_isChangeWeaponStart = false;

    /// <summary>
    /// Buff ids sent with BuffSkillClear when a charge skill ends or breaks; emptied by
    /// CheckResetAttack.
    /// </summary>
    protected List<int> m_chargeSkillBuffId = new List<int>();

    public bool m_isTouching;

    protected bool isChargetSkill = false;

    public int CurrentWeaponIndex
    {
        get { return m_currentWeaPonIndex; }
        set { m_currentWeaPonIndex = value; }
    }

    /// <summary>
    /// 当前攻击
    /// </summary>
    protected override CCombo m_currAttack
    {
        get
        {
            return _m_currAttack;
        }
        // Besides storing the attack, a non-null value set on a PlayerController during real-time
        // PVP is sent to RealTimePVPSys: 0 for a buffered "X" and 4 for a buffered "5"; other keys
        // are not sent here.
        set
        {
            _m_currAttack = value;
            if (_m_currAttack != null && RealTimePVPSys.Instance.CheckIsRTPVPState() && this is PlayerController)
            {
                if (m_pressAttackKey.Equals("X"))
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(_m_currAttack, 0);
                }
                else if (m_currAttack != null && m_pressAttackKey.Equals("5"))
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(_m_currAttack, 4);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the input changed something: for key-based messages the key must be
    /// accepted and differ from the key buffered before the call (curKey).
    /// </summary>
    public virtual bool HandleEvent(SkillMessageType msgType)
    {
        bool bResult = false;
        string strName = "";
        string curKey = m_pressAttackKey;
        switch (msgType)
        {
            case SkillMessageType.NormalAttack:
                // During a QTE skill a normal attack is ignored and bResult stays false.
                if (!m_isqteSkill)
                {
                    bResult = SetPressAttackKey("X", msgType);
                }
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.Charge:
                SetCharge();
                bResult = true;
                break;
            case SkillMessageType.Clear:
                // Only a buffered normal attack is dropped; the result is true when some other key
                // is still buffered.
                if (m_pressAttackKey == "X")
                {
                    m_pressAttackKey = "";
                }
                bResult = !m_pressAttackKey.Equals("");
                break;
            case SkillMessageType.Skill01:
                strName = "1";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.Skill02:
                strName = "2";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.Skill03:
                strName = "3";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.Dodge:
                strName = "5";
                // Dodge discards SetPressAttackKey's result, so this case returns false.
                SetPressAttackKey(strName, msgType);
                break;
            case SkillMessageType.Resurrect:
                strName = "9";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.CallCard:
                strName = "4";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.ChangeWeapon1:
                strName = "10";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                if (this is PlayerController)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Switch);
                }
                break;
            case SkillMessageType.ChangeWeapon2:
                strName = "11";
                bResult = SetPressAttackKey(strName, msgType);
                bResult = bResult && m_pressAttackKey != curKey;
                break;
            case SkillMessageType.ReleaseSkillBtn:
                // The release flag must be set before the handler runs; GotoNextAttack also reads
                // it later to skip a charge node in the chain.
                m_isChargeSkillRelease = true;
                HandleChargeSkillRelease();
                bResult = true;
                break;
        }
        return bResult;
    }

    /// <summary>
    /// Returns false without touching state while hit or after level completion; in stun-like,
    /// frozen or in-scene states it also clears the current attack and buffered key, and inside a
    /// cutscene animation it forces the creature back to idle.
    /// </summary>
    public bool CanResponseEvent()
    {
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            return false;
        }
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_Start || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End || m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen || m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            return false;
        }
        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneAnimState)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            //如果是cutScene里的话,强制同步一下状态
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }

        return true;
    }

    /// <summary>
    /// True only when the key would be accepted and is not already the buffered key.
    /// </summary>
    protected bool CanPressAttackKey(string key)
    {
        PressKeyResult keyResult = GetPressAttackKeyResult(key);
        return keyResult.m_bResult && m_pressAttackKey != key;
    }

    /// <summary>
    /// Outcome of checking a key: None means rejected or nothing to compare, NewCom starts a fresh
    /// combo, PriBigger interrupts the current attack, PriSmaller can at most be queued as the next
    /// input.
    /// </summary>
    protected struct PressKeyResult
    {
        public enum ComPriType
        {
            None,
            NewCom,
            PriBigger,
            PriSmaller,
        }

        public bool m_bResult;
        public ComPriType m_eType;
    }

    /// <summary>
    /// Decides in order: a key on cooldown or a buffered "6" is rejected; with no attack and no
    /// buffered key it is NewCom; with an attack running, the priority of the current skill is
    /// compared with the skill GetCurrentAttack(key) returns. Example: current priority 2, key "1"
    /// maps to priority 3, so PriBigger. An attack-less state with a buffered key, or a key with no
    /// combo, yields None and false.
    /// </summary>
    protected PressKeyResult GetPressAttackKeyResult(string key)
    {
        PressKeyResult pr = new PressKeyResult();
        pr.m_eType = PressKeyResult.ComPriType.None;
        if (m_coolDownSkillDic.ContainsKey(key))
        {
            pr.m_bResult = false;
            return pr;
        }

        if (m_pressAttackKey == "6")
        {
            pr.m_bResult = false;
            return pr;
        }

        if (m_currAttack == null && m_pressAttackKey == "")
        {
            pr.m_eType = PressKeyResult.ComPriType.NewCom;
            pr.m_bResult = true;
        }
        else if (m_currAttack != null)
        {
            int srcPri = m_currAttack.m_skill.m_skillPri;
            CCombo temp = GetCurrentAttack(key);
            if (temp != null && temp.m_skill != null)
            {
                int destPri = temp.m_skill.m_skillPri;
                // Key "4" never interrupts by priority, even when its skill ranks higher.
                if (destPri > srcPri && key != 4.ToString())
                {
                    pr.m_eType = PressKeyResult.ComPriType.PriBigger;
                    pr.m_bResult = true;
                }
                else
                {
                    pr.m_eType = PressKeyResult.ComPriType.PriSmaller;
                    bool bTemp = false;
                    if (null != m_currAttack &&
                        null != m_currAttack.m_skill &&
                        ("" == m_pressAttackKey) &&
                        null != m_animMgr.m_animator)
                    {
                        AnimatorStateInfo tmpAnimtorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                        // A lower or equal priority key is accepted only while no key is buffered
                        // and the animation time lies inside the current skill's input window (x
                        // to y), unless it repeats the buffered key.
                        bTemp = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_inputTime.x, m_currAttack.m_skill.m_inputTime.y);
                    }
                    pr.m_bResult = (m_pressAttackKey == key) ? true : bTemp;
                }
            }
        }

        return pr;
    }

    /// <summary>
    /// Applies the outcome of GetPressAttackKeyResult and returns its m_bResult.
    /// </summary>
    protected bool SetPressAttackKey(string key, SkillMessageType msgType)
    {
        PressKeyResult kr = GetPressAttackKeyResult(key);
        if (kr.m_eType == PressKeyResult.ComPriType.NewCom)
        {
            m_pressAttackKey = key;
        }
        else if (kr.m_eType == PressKeyResult.ComPriType.PriBigger)
        {
            // An interrupted charge skill first has its charge cooldown applied and its charge
            // events raised.
            if (m_currAttack != null && m_currAttack.m_skill.m_chargeSkillType)
            {
                ResetChargetState();
            }
            m_currAttack = null;
            m_currentSkill = null;
            // ClearAttack is overridden below to empty m_pressAttackKey, so the new key must be
            // stored after this call or it would be wiped.
            ClearAttack(false);
            m_pressAttackKey = key;
            if (this is PlayerController && RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(GetCurrentAttack(m_pressAttackKey), (int)msgType);
            }
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            // The weapon change keys also lift dizziness and freezing so the swap can play.
            if (key == "10" || key == "11")
            {
                m_creature.SetDizziness(false);
                m_creature.SetFrozen(false);
            }
        }
        else if (kr.m_eType == PressKeyResult.ComPriType.PriSmaller)
        {
            // A lower-priority key is only queued through the input-window check, or calls a card
            // for key "4".
            CheckNextAttackInput(key);
        }

        return kr.m_bResult;
    }

    /// <summary>
    /// With no attack running or at the end of the chain, buffers a normal attack unless "6" is
    /// buffered.
    /// </summary>
    protected void SetCharge()
    {
        if (m_currAttack == null || m_currAttack.m_nextAttack == null)
        {
            if (m_pressAttackKey != "6")
            {
                m_pressAttackKey = "X";
            }
        }
        else
        {
            if (m_currAttack.m_triggerKey == "X")
            {
                // Mid-chain, an "X"-triggered attack yields to a fresh "X" only once the play time
                // has reached the end of the skill's hard time (m_hardTime.y); dropping
                // m_currAttack means the key no longer continues the old chain.
                if (m_animMgr.m_playAnimTime >= m_currAttack.m_skill.m_hardTime.y && m_pressAttackKey != "6")
                {
                    m_pressAttackKey = "X";
                    m_currAttack = null;
                }
            }
        }
    }

    /// <summary>
    /// Acts only when the current attack is a charge skill: it marks the skill interrupted, applies
    /// any pending charge cooldown once, clears charge buffs, and in PVP resolves the charge at the
    /// minimum damage percent for this creature.
    /// </summary>
    protected virtual void HandleChargeSkillRelease()
    { 
        if (m_currAttack != null && m_currAttack.m_skill != null && m_currentSkill != null)
        {
            if (m_currAttack.m_skill.m_chargeSkillType)
            {
                if (this is PlayerController || this is RTPVPPlayerController)
                {
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currentSkill.m_id);
                }

                m_isSkillInterrupt = true;

                if (!string.IsNullOrEmpty(m_chargekey))
                {
                    AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                    m_chargekey = "";

                    if (this is PlayerController || this is RTPVPPlayerController)
                    {
                        m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
                    }
                }
                if (m_isPVP && m_creature != null)
                {
                    HandleChargeSkillDamage(ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent), m_creature.m_rid);
                }
            }
        }
    }

    /// <summary>
    /// Ignores calls for any rid other than this creature's. The percent is clamped up to the
    /// configured minimum, e.g. minimum 0.3 and input 0.1 give 0.3.
    /// </summary>
    protected void HandleChargeSkillDamage(float percent, long rid = 0)
    {
        if(rid != m_creature.m_rid)
        {
            return;
        }
        float minDam = ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent);
        if (percent < minDam)
        {
            percent = minDam;
        }
        if (m_currAttack != null && m_currentSkill != null)
        {
            m_chargeskillPrecent = percent;
            if (m_currAttack.m_skill.m_isChargeSkillDamage)
            {
                // Only the local account's creature sends the release and percent to the real-time
                // PVP sync before the chain is advanced with the charge flag.
                if (rid == CAccMgr.Instance.RID)
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(m_currAttack, (int)SkillMessageType.ReleaseSkillBtn, m_chargeskillPrecent);
                }
                GotoNextAttack(true);
            }
        }
    }

    /// <summary>
    /// Stores (totalTime + leftTime, leftTime) in m_coolDownSkillDic if the key is not yet there,
    /// and (totalTime + leftTime + 1, leftTime + 1) in the auto-attack table. Example: total 2,
    /// left 5 gives (7, 5) and (8, 6). A charge skill instead sets both entries to (leftTime,
    /// leftTime). RTPVPPlayerController instances record nothing.
    /// </summary>
    public void AddCD(string key, float leftTime, float totalTime, bool isChargeSkill = false)
    {
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && key == "10")
        {
            // In world boss mode key "10" takes its remaining time from a configured constant
            // instead of the argument.
            leftTime = ConstantsData.GetValue(800036);
        }
        
        if(this is RTPVPPlayerController)
        {
            return;
        }
        if (!m_coolDownSkillDic.ContainsKey(key))
        {
            // Key "4" with no callable cards outside real-time PVP returns before either table is
            // touched.
            if(key == 4.ToString() && CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0 && !RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                return;
            }
            
            m_coolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime, leftTime));
            int index = 0;
            // Only numeric keys raise the weapon-skill usage report, and only for a
            // PlayerController with an available main weapon.
            if (int.TryParse(key, out index))
            {
                EquipData data = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
                if(EquipSys.CheckEquipAvailable(data) && this is PlayerController)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_WeaponSkillUse, data.m_tableData.name + TextData.GetText(EnumText.ET_CardSkillBtn) + key + TextData.GetText(EnumText.ET_PACK_Use));
                }
            }
        }
        //技能cd计算规则：技能持续时间+技能cd
        if (m_autoAttackCoolDownSkillDic.ContainsKey(key))
        {
            m_autoAttackCoolDownSkillDic.Remove(key);
            m_autoAttackCoolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime + 1.0f, leftTime + 1.0f));
        }
        else
        {
            m_autoAttackCoolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime + 1.0f, leftTime + 1.0f));
        }

        // For charge skills the entries written above are overwritten without the extra second.
        if (isChargeSkill && m_autoAttackCoolDownSkillDic.ContainsKey(key))
        {
            m_autoAttackCoolDownSkillDic.Remove(key);
            m_autoAttackCoolDownSkillDic.Add(key, new EvalueVector2(leftTime, leftTime));
        }

        if (isChargeSkill && m_coolDownSkillDic.ContainsKey(key))
        {
            m_coolDownSkillDic.Remove(key);
            m_coolDownSkillDic.Add(key, new EvalueVector2(leftTime, leftTime));
        }
    }

    /// <summary>
    /// Applies the charge cooldown to the current charge attack's trigger key and raises break, end
    /// and buff-clear events for the local player.
    /// </summary>
    public void ResetChargetState()
    {
        if (m_currAttack != null && m_currAttack.m_skill.m_chargeSkillType)
        {
            AddCD(m_currAttack.m_triggerKey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
            if (this is PlayerController)
            {
                m_eventSystem.AddEventNow(EEventType.ChargeSkillBreak);
                m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
                m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
            }
        }
        if (m_coolDownSkillDic.ContainsKey("2"))
        {
            // Independently of the current attack, a key "2" cooldown whose x or y is 1000 or more
            // is replaced by the stored charge times.
            if (m_coolDownSkillDic["2"].y >= 1000 || m_coolDownSkillDic["2"].x >= 1000)
            {
                AddCD("2", m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                if (this is PlayerController)
                {
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillBreak);
                    if(m_currAttack != null && m_currAttack.m_skill != null)
                    {
                        m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
                    }
                    m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
                }
            }
        }
    }

    /// <summary>
    /// Starts a combo from the buffered key; if no playable combo exists the key is discarded so it
    /// cannot stay stuck.
    /// </summary>
    protected void GotoFirstAttack()
    {
        m_currAttack = GetCurrentAttack(m_pressAttackKey);
        if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            m_currentSkill = m_currAttack.m_skill;
            PlayAttack();
        }
        else
        {
            m_pressAttackKey = "";
        }
    }

    /// <summary>
    /// Advances along m_nextAttack. A charge-damage skill with a duration that has not been
    /// released waits here unless called with isCharget, which steps one node, plays it and applies
    /// the charge cooldown.
    /// </summary>
    protected void GotoNextAttack(bool isCharget = false)
    {
        //曹操的TypC使用时没有做aniamtorEnd，为了和策划够统一处理 这里追加逻辑
        if (m_currAttack != null && m_currAttack.m_skill.m_isChargeSkillDamage && m_currAttack.m_skill.m_duration != 0 && m_isChargeSkillRelease != true)
        {
            if (!isCharget)
            {
                return;
            }
            else
            {
                if (this is PlayerController || this is RTPVPPlayerController)
                {
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
                }

                m_currAttack = m_currAttack.m_nextAttack;
                m_currentSkill = m_currAttack.m_skill;
                PlayAttack();
                AddCD(m_currAttack.m_triggerKey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                if (this is PlayerController)
                {
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillBreak);
                    m_eventSystem.AddEventNow(EEventType.ResetWeaponAnim);
                    m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
                }
                return;
            }
        }

        if (m_currAttack != null && m_currAttack.m_nextAttack != null)
        {
            // After a charge release, a charge node next in the chain is skipped: from A with A to
            // B(charge) to C, the chain jumps to C.
            if (m_isChargeSkillRelease && m_currAttack.m_nextAttack.m_skill.m_chargeSkillType)
            {
                m_currAttack = m_currAttack.m_nextAttack.m_nextAttack;
                m_currentSkill = m_currAttack.m_skill;

                // A non-forced skip made by the local player is sent to real-time PVP as a button
                // release.
                if (!isCharget && this is PlayerController)
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(m_currAttack, (int)SkillMessageType.ReleaseSkillBtn);
                }
            }
            else
            {
                m_currAttack = m_currAttack.m_nextAttack;
                m_currentSkill = m_currAttack.m_skill;
            }

            PlayAttack();
        }
    }

    /// <summary>
    /// Buffers the key only while no key is buffered and the animation is inside the current
    /// skill's input window. Key "4" outside that window, with no current attack, or with a key
    /// already buffered, calls a card at once instead of waiting.
    /// </summary>
    protected void CheckNextAttackInput(string pressKey)
    {
        if (m_currAttack != null && m_currAttack.m_skill != null && m_pressAttackKey == "")
        {
            if (m_animMgr.m_animator != null)
            {
                AnimatorStateInfo tmpAnimtorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                bool bResult = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_inputTime.x, m_currAttack.m_skill.m_inputTime.y);
                if (bResult)
                {
                    m_pressAttackKey = pressKey;
                }
                else
                {
                    if(pressKey == "4")
                    {
                        CallCard();
                    }
                }
            }
        }
        else if(pressKey == "4")
        {
            CallCard();
        }
    }

    /// <summary>
    /// Runs only when the UI pool holds a call-card id; it looks up the self-weapon combo for key
    /// "4", using "self" for the own team and the creature's name otherwise, then puts that key on
    /// cooldown.
    /// </summary>
    protected void CallCard()
    {
        object obj = UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
        if (obj != null)
        {
            if (this is PlayerController)
            {
                m_eventSystem.AddEventNow(EEventType.UI_Msg_CallCard, (int)obj, m_creature);
            }
            CCombo c = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, (int)WeaponType.WT_Self, 4.ToString(), 0, m_PVPTeamID == PVPTeam.self ? PVPTeam.self.ToString(): m_creature.m_creatureData.m_name);
            AddCD(c.m_triggerKey, c.m_skill.m_coolDownTime, c.m_totalTime);
        }
    }

    /// <summary>
    /// SetIdle runs first so the state check below sees whether the creature left the fight state;
    /// if it did, the whole combo, charge and collision state is reset.
    /// </summary>
    protected void CheckResetAttack()
    {
        if (m_currentSkill != null && m_currentSkill.m_duration != 0)
        {
            SetIdle(m_currentSkill.m_duration);
        }
        else
        {
            SetIdle();
        }

        if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight)
        {
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;
            m_isSkillMove = false;
            m_isControlDirection = false;
            m_isChargeSkillRelease = false;
            SetPlayerIngoreBlock(false);
            m_chargeSkillBuffId.Clear();
            m_chargeskillPrecent = 0;
        }
    }

    /// <summary>
    /// Does nothing until the animation manager reports stopped after time; control states are not
    /// overridden, and a buffered key that can continue the chain keeps the creature out of idle.
    /// </summary>
    protected void SetIdle(float time = 0)
    {
        if (!m_animMgr.IsStop(time))
        {
            return;
        }

        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_Start ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Resurrect ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return;
        }

        if (m_pressAttackKey != "" && m_currAttack != null && m_currAttack.m_nextAttack != null)
        {
            return;
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    /// <summary>
    /// Switches collision layers; calls are ignored in PVP, world boss mode and inside a real-time
    /// PVP safe area. On restore, real-time PVP players go back to Player for friends or Enemy
    /// otherwise.
    /// </summary>
    protected void SetPlayerIngoreBlock(bool ingore)
    {
        if (m_isPVP)
        {
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            return;
        }
        if(RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            var player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
            if(player != null && player.m_isInSafeArea)
            {
                return;
            }
        }
        if (this is RTPVPPlayerController)
        {
            if (ingore)
            {
                m_isIngoreBlock = true;
                m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
            }
            else
            {
                if (RealTimePVPSys.Instance.m_data.CheckIsFriend(m_creature.m_rid))
                {
                    m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
                }
                else
                {
                    m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Enemy");
                }
                // The push-out runs only when ignore mode was actually on, so repeated restores do
                // not move the player.
                if (m_isIngoreBlock)
                {
                    m_isIngoreBlock = false;
                    HandleIngoreBlock();
                }
            }
        }
        else
        {
            if (ingore)
            {
                m_isIngoreBlock = true;
                m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
            }
            else
            {
                m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
                if (m_isIngoreBlock)
                {
                    m_isIngoreBlock = false;
                    HandleIngoreBlock();
                }
            }
        }
    }

    /// <summary>
    /// If any ColliderBox-tagged collider lies within 1 unit, the player is left where it is.
    /// Otherwise each Enemy-layer CharacterController overlapping the player's radius pushes the
    /// player away by the overlap. Example: radii 0.5 and 0.5 at distance 0.6 give a 0.4 push.
    /// </summary>
    protected void HandleIngoreBlock()
    {
        float selfRadius = m_currentTrans.GetComponent<CharacterController>().radius;
        Collider[] tempCollider = Physics.OverlapSphere(m_currentTrans.position, 1);
        foreach (var t in tempCollider)
        {
            if (t.gameObject.tag == "ColliderBox")
            {
                return;
            }
        }
        tempCollider = Physics.OverlapSphere(m_currentTrans.position, selfRadius);
        for (int i = 0; i < tempCollider.Length; i++)
        {
            if (tempCollider[i].gameObject.layer == LayerMask.NameToLayer("Enemy"))
            {
                if (tempCollider[i].GetComponent<CharacterController>() != null)
                {
                    float otherRadius = tempCollider[i].GetComponent<CharacterController>().radius;
                    float distance = TortaDorTools.Get2DDistance(m_currentTrans.position, tempCollider[i].transform.position, TortaDorTools.AxleType.y);
                    if (distance < selfRadius + otherRadius)
                    {
                        // The push direction is the full position difference normalized, while the
                        // overlap uses the distance from Get2DDistance.
                        Vector3 forwardVec = m_currentTrans.position - tempCollider[i].transform.position;
                        m_currentTrans.position += forwardVec.normalized * (selfRadius + otherRadius - distance);
                    }
                }
            }
        }
    }

    virtual protected CCombo GetCurrentAttack(string pressKey) { return null; }

    /// <summary>
    /// Intended to be polled; the effect fires once when the animator enters "huandao01" with the
    /// start flag set, and the flag is cleared so later polls skip it.
    /// </summary>
    protected void UpdateChangeWeaponState()
    {
        if (m_isChangeWeapon)
        {
            AnimatorStateInfo animatorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (animatorStateInfo.IsName("huandao01"))
            {
                if (m_isChangeWeaponStart)
                {
                    if (this is PlayerController)
                    {
                        CBuffSys.Instance.HandleWeaponTypeBuff(EquipSys.Instance.GetCurMainWeaponSet(), m_creature);
                        m_eventSystem.AddEventNow(EEventType.ChangeWeaponBtnBg, (int)0);
                    }
                    else if (this is RTPVPPlayerController)
                    {
                        CRTPVPPlayer player = (m_creature as CRTPVPPlayer);
                        player.ChangeWeapon();
                    }
                    m_isChangeWeaponStart = false;
                    // Scheduled 0.1 s before the clip ends (a 1.2 s clip gives 1.1 s) to clear the
                    // combo and raise ChangeWeaponEnd.
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                    {
                        m_isChangeWeapon = false;
                        m_currentSkill = null;
                        m_currAttack = null;
                        m_pressAttackKey = "";
                        ClearAttack();
                        m_eventSystem.AddEventNow(EEventType.ChangeWeaponEnd, m_creature.m_rid);
                    }, animatorStateInfo.length - 0.1f);
                }
            }
        }
    }

    /// <summary>
    /// In PVP, player-type creatures lock onto monster targets and others onto friends including
    /// themselves; outside PVP it is always monster targets.
    /// </summary>
    virtual protected CAutoFocusTarget GetAotoFocesTarget()
    {
        if (m_isPVP)
        {
            if (m_creature.type == PointType.PT_Player)
            {
                return CAutoFocusTarget.m_monsterTarget;
            }
            else
            {
                return CAutoFocusTarget.m_friendIncludeSelfTarget;
            }
        }
        return CAutoFocusTarget.m_monsterTarget;
    }

    /// <summary>
    /// 是否可以移动
    /// </summary>
    public bool CanSkillMove()
    {
        return m_currentSkill != null && m_currentSkill.m_moveSpeed != 0;
    }


    /// <summary>
    /// Only additions are handled; the source creature falls back to the rid argument when fromRid
    /// is 0 or unknown.
    /// </summary>
    public void SyncBuff(long rid, tortador.BuffInfo bi, bool add)
    {
        if (add)
        {
            Creature fromCreature = null;
            if (bi.fromRid != 0)
            {
                fromCreature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(bi.fromRid);
            }
            if (fromCreature == null)
            {
                fromCreature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
            }

            Creature carriaer = RealTimePVPSys.Instance.m_data.GetCreatureByRid(bi.carriaerRid);
            Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(bi.targetRid);
            CBuffSys.Instance.AddSyncBuff(bi.bid, target, fromCreature, carriaer, (BuffCauseType)bi.type, bi.id, bi.key);
        }
    }

    /// <summary>
    /// A pause returns false without clearing anything; death, level-end and transfer states clear
    /// the attack and return false.
    /// </summary>
    protected bool CanBehaviour()
    {
        bool bResult = true;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            bResult = false;
        }

        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie
            || (!m_isPVP && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Transfering)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            bResult = false;
        }

        // Being hit (unless key "4" is buffered) or stopped cancels the combo but does not by
        // itself return false.
        if ((m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked && m_pressAttackKey != "4")
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop)
        {
            //曹操的开场动作不算cutscene被我改成了cg  受击这样的处理导致曹操进入游戏的第二次长按不生效，应为等待受击动画播完了，动作队列执行完了 但是未进行任何操作
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;
            m_isSkillMove = false;
            m_isControlDirection = false;
        }

        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneAnimState)
        {
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;
            m_isSkillMove = false;
            m_isControlDirection = false;
            bResult = false;
            //如果是cutScene里的话,强制同步一下状态
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

            // In a cutscene animation the creature is also forced to idle facing 180 degrees yaw.
            m_currentTrans.localEulerAngles = new Vector3(0, 180, 0);

        }

        return bResult;
    }

    /// <summary>
    /// Rolls or touch input (but never a charge animation) face the touch direction; auto-attack
    /// against a boss keeps the current facing; otherwise the skill's lock type decides.
    /// </summary>
    protected void HandleAutoFocusTarget()
    {
        CAutoFocusTarget autoFocusTarget = GetAotoFocesTarget();
        if (m_currentSkill != null)
        {
            if ((m_currentSkill.m_animName == "roll" || m_isTouching) && m_currentSkill.m_animName != "charge")
            {
                m_currentTrans.rotation = autoFocusTarget.GetTouchInputDir(m_currentTrans);
            }
            else if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_NULL && AutoAttackState.GetTargetIsBoss())
            {
                //BOSS战时不进行自动锁敌
            }
            else
            {
                switch (m_currentSkill.m_lockTargetType)
                {
                    case (int)LockTargetType.Target:
                        m_currentTrans.rotation = autoFocusTarget.GetAttackRotation(m_currentTrans);
                        break;
                    case (int)LockTargetType.NumAccurateRotation:
                        m_currentTrans.rotation = autoFocusTarget.GetNumAccurateRotation(m_currentTrans, m_currentSkill.m_atkDistance);
                        // The accurate rotation is flattened to yaw and roll by zeroing the x
                        // angle.
                        m_currentTrans.localEulerAngles = new Vector3(0, m_currentTrans.localEulerAngles.y, m_currentTrans.localEulerAngles.z);
                        break;
                    case (int)LockTargetType.RootOrTarget:
                        if (m_currAttack.m_isRoot)
                        {
                            m_currentTrans.rotation = autoFocusTarget.GetNumAccurateRotation(m_currentTrans, m_currentSkill.m_atkDistance);
                            m_currentTrans.localEulerAngles = new Vector3(0, m_currentTrans.localEulerAngles.y, m_currentTrans.localEulerAngles.z);
                        }
                        break;
                }
            }
        }
    }


    /// <summary>
    /// 取消攻击
    /// </summary>
    override public void ClearAttack(bool isDeath = false)
    {
        // Also empties the buffered key, which SetPressAttackKey relies on when it interrupts an
        // attack.
        base.ClearAttack(isDeath);
        m_pressAttackKey = "";
    }
}
