/// <summary>
/// Tracks the player's rage value and how it grows: damage dealt to monster or player data adds an
/// amount, QTE adds a fixed bonus, and a buff can scale every addition. CheckCanAddRage gates most
/// paths; it is false in real-time PVP, below skill_unlock_level[PEERLESS_INDEX] and in the
/// cutscene game type. Only CheckRageValueAndUpdate caps the value at EC_MaxRageValue and refreshes
/// the rage UI, and it runs from DealRage, DealRageWhenQTE and DeductRage.
/// </summary>
public class Rage
{
    /// <summary>
    /// Current rage; InitData and DeductRage reset it to 0.
    /// </summary>
    private EvalueFloat m_RageValue = new EvalueFloat(0);

    private float m_CoeficientOfCrit = 0;

    /// <summary>
    /// When true, AddRageValue multiplies every gain by 1 + m_buffRange.
    /// </summary>
    private bool m_isBuffRange = false;

    private float m_buffRange = 0;

    /// <summary>
    /// Direct adds bypass CheckCanAddRage and the max cap; the other mode only stores the
    /// multiplier that AddRageValue applies.
    /// </summary>
    public void SetBuffConstantValue(float value, bool isDirectAdd = true)
    {
        if (isDirectAdd)
        {//获得怨气值的时候 直接加value怨气值(AddRageValue value<=1 就是percent value>1就是constant)
            m_RageValue.m_value += value;
        }
        else
        { //怨气暴击
            m_isBuffRange = true;
            m_buffRange = value;
        }
    }

    /// <summary>
    /// 清除buff值
    /// </summary>
    public void RestBuffVale()
    {
        m_isBuffRange = false;
        m_buffRange = 0;
    }

    public float GetValue()
    {
        return m_RageValue.m_value;
    }

    /// <summary>
    /// When rage is not allowed, any value passed in is replaced by 0.
    /// </summary>
    public void SetValue(float value)
    {
        if (CheckCanAddRage())
        {
            m_RageValue.m_value = value;
        }
        else
        {
            m_RageValue.m_value = 0f;
        }
    }

    //value 百分比 < 1 constant 数值  >=1
    public void AddRageValue(float value)
    {
        // Example: with m_buffRange 0.5, adding 10 gives 15. The result is not capped here.
        if (CheckCanAddRage())
        {
            if (m_isBuffRange)
            { //如果buff 加成的话
                m_RageValue.m_value += (value *(1+ m_buffRange));
            }
            else
            { //非buff值
                m_RageValue.m_value += value;
            }
        }
    }

    /// <summary>
    /// Adds a fraction of EC_MaxRageValue; e.g. 0.1 with a max of 100 adds 10. The UI is then
    /// refreshed without capping.
    /// </summary>
    public void AddRagePersent(float value)
    {
        if (CheckCanAddRage())
        {
            m_RageValue.m_value += ConstantsData.GetValue(EnumConstants.EC_MaxRageValue) * value;

            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerRage, null);
        }
    }

    public void InitData()
    {
        m_RageValue.m_value = 0;

        m_isBuffRange = false;

        m_buffRange = 0;
    }

    /// <summary>
    /// Caps at EC_MaxRageValue and fires the RageFull guide trigger only when the cap is actually
    /// hit, then posts the rage UI update on every call while rage is allowed.
    /// </summary>
    private void CheckRageValueAndUpdate()
    {
        if (CheckCanAddRage())
        {
            if (m_RageValue.m_value > ConstantsData.GetValue(EnumConstants.EC_MaxRageValue))
            {
                m_RageValue.m_value = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);

                //怨气已经满了 出发新手指导时间
                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.RageFull))
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.RageFull);
                }
            }

            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerRage,null);
        }
    }

    /// <summary>
    /// Reports false whenever rage is disallowed, whatever the stored value.
    /// </summary>
    public bool IsRageFull()
    {
        if (!CheckCanAddRage())
            return false;

        return m_RageValue.m_value >= ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
    }
    
    /// <summary>
    /// For monster-type data, gain = damage / maxHP * m_angerC * (1 + crit * m_CoeficientOfCrit),
    /// where crit is 1 only if critValue &gt; 1, then clamped to the single-attack min and max.
    /// Example: 200 damage on 1000 max HP with m_angerC 5 gives 1.0 before the clamp.
    /// </summary>
    public void DealRage(CreatureData creatureData, float damage,float critValue)
    {
        if (CheckCanAddRage())
        {
            if (creatureData is MonsterData)
            {
                MonsterData monsterData = creatureData as MonsterData;
                int critFlag = critValue > 1 ? 1 : 0;

                float value = (float)(damage / monsterData.m_maxHP.m_totalValue) * monsterData.m_angerC * (1.0f + critFlag * m_CoeficientOfCrit);

                //最大 最小值
                float rageIntimacy = value > ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) : value;
                // The min clamp is applied after the max clamp, so if the min constant exceeds the
                // max the result is the min.
                rageIntimacy = rageIntimacy < ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) : rageIntimacy;

                CDebug.Log("[RAGE_INCREACE] " + rageIntimacy);

                AddRageValue(rageIntimacy);
            }
            else if (creatureData is PlayerData)
            {
                // Player data gets no min/max clamp: the gain is half of damage as a share of max
                // HP, times max rage; e.g. 50 damage on 1000 HP with a max of 100 gives 2.5.
                AddRageValue((float)(ConstantsData.GetValue(EnumConstants.EC_MaxRageValue) * damage / creatureData.m_maxHP.m_totalValue / 2.0));
                
            }
            else if (creatureData is PlayerMonsterData)
            {
                PlayerMonsterData playerMonsterData = creatureData as PlayerMonsterData;
                int critFlag = critValue > 1 ? 1 : 0;

                float value = (float)(damage / playerMonsterData.m_maxHP.m_totalValue) * playerMonsterData.m_angerC * (1.0f + critFlag * m_CoeficientOfCrit);

                //最大 最小值
                float rageIntimacy = value > ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MAXSingleAttRageValue) : value;
                rageIntimacy = rageIntimacy < ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) ? ConstantsData.GetValue(EnumConstants.EC_MinSingleAttRageValue) : rageIntimacy;

                CDebug.Log("[RAGE_INCREACE] " + rageIntimacy);

                AddRageValue(rageIntimacy);
            }

            // Other creature data types add nothing but still get the cap and the UI refresh.
            CheckRageValueAndUpdate();
        }
    }

    public void DealRageWhenQTE()
    {
        if (CheckCanAddRage())
        {
            AddRageValue(ConstantsData.GetValue(EnumConstants.EC_QteExtraRageValue));

            CheckRageValueAndUpdate();
        }
    }

    /// <summary>
    /// Zeroes rage even when rage is disallowed; the UI refresh that follows only runs if rage is
    /// allowed.
    /// </summary>
    public void DeductRage()
    {
        m_RageValue.m_value = 0;

        CheckRageValueAndUpdate();
    }

    /// <summary>
    /// Branches are checked in order and the first match decides; CPlayer.GetSelf() is only read
    /// when not in real-time PVP.
    /// </summary>
    private bool CheckCanAddRage()
    {
        bool bRet = true;

        //竞技场状态
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            bRet = false;
        }
        //未开启怨气技能(等级不够)
        else if (CPlayer.GetSelf().m_level < PSkillSys.Instance.skill_unlock_level[PSkillSys.PEERLESS_INDEX])
        {
            bRet = false;
        }
        //博物馆模型欣赏
        else if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            bRet = false;
        }

        return bRet;
    }
} 
