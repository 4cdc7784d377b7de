using UnityEngine;
using System.Collections.Generic;

public class BuffData
{
    public enum EnumCenterType
    {
        ECT_FromCreature = 0,
        ECT_EffectCenter = 1
    }

	public Creature m_carrierCreature;
	public Creature m_targetCreature;
    public Creature m_fromCreature;
	public Transform m_currentTrans;
	public Transform m_parentTrans;
	public CBuff m_buff;
	public bool m_isBuffEffectStart = false;
    public bool m_isBufftextInit = false;
    public bool m_buffState = false;
	
	public float m_lastEffectValue = 1.0f;
	public float m_currentEffectValue = 1.0f;

    public BuffCauseType m_causeType = BuffCauseType.None;
    public int m_causeID = 0;
    public List<int> m_sourceConditionLs = new List<int>();

    public bool m_isRTPVP = false;

    public EnumCenterType m_centerType = EnumCenterType.ECT_FromCreature;

    public bool m_isPVPResurrect = false;
    public bool m_isPVPTrigger = false;
	
	public int m_clientKey = 0;
	
	public bool m_noEffect = false;
	
	public BuffSourceType m_eSourceType = BuffSourceType.BST_Default;

	public BuffData( Creature carrierCre, Creature targetCre, CBuff buff = null, Creature fromCreature = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0, 
        bool isRTPVP = false, EnumCenterType centerType = EnumCenterType.ECT_FromCreature )
	{
		m_carrierCreature = carrierCre;
		m_targetCreature = targetCre;
        if (fromCreature == null)
        {
            m_fromCreature = carrierCre;
        }
        else
        {
            m_fromCreature = fromCreature;
        }
        m_buff = buff;
        if (m_carrierCreature != null)
        {
            m_currentTrans = m_carrierCreature.transform;
        }
        if (m_targetCreature != null)
        {
            m_parentTrans = m_targetCreature.transform;
        }
        m_buffState = false;
        m_isBufftextInit = false;
        m_causeType = causeType;
        m_causeID = causeID;
        m_isRTPVP = isRTPVP;
        m_centerType = centerType;
        if (m_buff != null)
        {
            m_sourceConditionLs.Clear();
            m_sourceConditionLs.AddRange(m_buff.m_dicEffectCondition.Keys);
        }
	}
    public BuffData(Transform trans, Transform parentTrans = null, CBuff buff = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0)
	{
		m_currentTrans = trans;		
		m_parentTrans = parentTrans;
		m_buff = buff;
        m_causeType = causeType;
        m_causeID = causeID;
	}

    public BuffData(Transform trans, Creature parentCreature = null, CBuff buff = null, BuffCauseType causeType = BuffCauseType.None, int causeID = 0,
        EnumCenterType centerType = EnumCenterType.ECT_FromCreature )
    {
        m_currentTrans = trans;
        m_targetCreature = parentCreature;
        if(parentCreature != null)
        {
            m_parentTrans = parentCreature.transform;
        }
        m_buff = buff;
        m_causeType = causeType;
        m_causeID = causeID;
        m_fromCreature = parentCreature;
        m_carrierCreature = parentCreature;
        m_centerType = centerType;
    }

    public bool CheckisHPModified()
    {
        return m_buff != null && (m_sourceConditionLs.Contains((int)CBuffSys.BuffConditionType.BCT_HPModified) ||
            m_buff.HasCondition(CBuffSys.BuffConditionType.BCT_HPModified));
    }

    public bool CheckIsEndDamageModified()
    {
        return m_buff != null && m_buff.m_effectId == (int)CBuffSys.BuffEffectIdType.BEIdT_EndDamageRate;
    }

	public void SetClientKey(int clientKey)
	{
		m_clientKey = clientKey;
	}

	public void SetSourceType(BuffSourceType eType)
	{
		m_eSourceType = eType;
	}

	public void UpdateSourceType()
	{
        if (m_eSourceType == BuffSourceType.BST_Default)
        {
            if (m_fromCreature != null && m_fromCreature.m_rid == CAccMgr.Instance.RID)
            {
                m_eSourceType = BuffSourceType.BST_Self;
            }
            else
            {
                m_eSourceType = BuffSourceType.BST_Other;
            }
        }
	}

}

public class CBuffCDID
{
    private int m_buffID;
    private Creature m_parentCreature;
    // 需要正确初始化
    public CBuffCDID( int buffID, Creature parentCreature )
    {
        m_buffID = buffID;
        m_parentCreature = parentCreature;
    }

    public bool Equals( CBuffCDID clone )
    {
        return m_buffID == clone.m_buffID && m_parentCreature == clone.m_parentCreature;
    }

    public override int GetHashCode()
    {
        return m_buffID + m_parentCreature.GetHashCode();
    }
    
    public override bool Equals( object obj )
    {
        if( obj == null )
            return false;
        CBuffCDID p = obj as CBuffCDID;
        if( p == null )
            return false;
        return Equals( p );
    }
}

public class SkillBuffData
{
    private Creature m_creature;
    private int m_skillId;

    public SkillBuffData(Creature cre, int id )
    {
        m_creature = cre;
        m_skillId = id;
    }
}
