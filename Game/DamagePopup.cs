/*
 * Holds the data for one damage number shown on screen. The constructor copies the damage value
 * and the hit flags from its arguments. Start time, transform, text, hit position, damage type and
 * m_parrayNew stay at their defaults until a caller sets them.
 */
using UnityEngine;

public class DamagePopup
{
    // 伤害飘字类型, 也是飘字对象池的键
    public enum DAMAGE_TYPT
    {
        BATTLE,
        SELF,
        RETRUN,
        CARD,
    }
	public bool m_addBlood; 
    public float mStartTime;
    public Transform mTrans;
    public long mDamage;
    public bool mIsCrit;
    public bool mIsMonster;
    public bool mIsParry;
    /// <summary>
    /// This is an int rather than a bool because the constructor documentation gives it three
    /// values: 0, 1 and 2.
    /// </summary>
    public int misImmune;
    public bool mIsCollapse;
    public bool mIsCardCreature;


    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    public string mShowText = "";
    /// <summary>
    /// Stays at the world origin until a caller sets the hit point.
    /// </summary>
    public Vector3 mHitPos = Vector3.zero;
    public int damageType; //伤害类型
    public bool m_isCallEnemy;
    public bool m_isRTPVP;
    public Creature m_attacker; 
    public bool m_isResurrectBuff;//复活buff 
    public bool m_parrayNew;
    /// <summary>
    /// 伤害信息
    /// </summary>
    /// <param name="damage">伤害值</param>
    /// <param name="isCrit">是否暴击</param>
    /// <param name="isMonster">是否怪物</param>
    /// <param name="isCollapse">怪物是否碎甲</param>
    /// <param name="isParry">怪物是否招架</param>
    /// <param name="isImmune">是否免疫0不免疫 1免疫 2降低30费疫</param>
    public DamagePopup(long damage, bool isCrit, bool isMonster, bool isCollapse, bool isParry, int isImmune, bool isCardCreature, bool addBlood = false, bool isCallEnemy = false, Creature attacker = null,bool isRTPvp =false,bool isResurrectBuff = false)
    {
        mDamage = damage;
        mIsCrit = isCrit;
        mIsMonster = isMonster;
        mIsParry = isParry;
        misImmune = isImmune;
        mIsCollapse = isCollapse;
        mIsCardCreature = isCardCreature;
        m_addBlood = addBlood;
        m_isCallEnemy = isCallEnemy;
        m_attacker = attacker;
        m_isRTPVP = isRTPvp;
        m_isResurrectBuff = isResurrectBuff;
    }
}
