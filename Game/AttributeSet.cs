/*
 * Stores a creature's combat attributes in one int array indexed by OSSystemAttr values. Each
 * named property reads and writes one fixed slot of that array. The array and the properties are
 * two views of the same storage, so a write through Values shows up in the matching property.
 * combat and count are separate fields outside the array and are not reachable through Values.
 */
using UnityEngine;
using tortador;

public class AttributeSet : object
{
    public int                              combat      = 0;
    
    public int                              count       = 0;
    
    /// <summary>
    /// The length is the integer value of OSSYSATTR_ATTACK_ADD. Every OSSystemAttr used as an index
    /// below must be smaller than that, or the access throws IndexOutOfRangeException. All slots
    /// start at 0.
    /// </summary>
    private int[]							m_values	= new int[(int)OSSystemAttr.OSSYSATTR_ATTACK_ADD];
    
    /// <summary>
    /// Returns the live array, not a copy, so callers can change attributes through it.
    /// </summary>
    public int[]							Values      { get { return m_values; } }

    public int								attack 		{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_ATTACK]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_ATTACK] = value; } }
    
    public int								crit 		{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_CRIT]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_CRIT] = value; } }
    
    public int								hp 			{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_HP]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_HP] = value; } }
    
    public int								defense 	{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_DFS]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_DFS] = value; } }
    
    public int								magicDefense{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_MDFS]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_MDFS] = value; } }
    
    public int								hit 		{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_HIT]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_HIT] = value; } }
    
    public int								dodge 		{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_MISS]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_MISS] = value; } }
    
    public int								breakup 	{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_BREAKUP]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_BREAKUP] = value; } }
    
    public int								parry 		{ get { return m_values[(int)OSSystemAttr.OSSYSATTR_PARRY]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_PARRY] = value; } }

    public int								addDamage   { get { return m_values[(int)OSSystemAttr.OSSYSATTR_AD]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_AD] = value; } }

    public int								minusDamage { get { return m_values[(int)OSSystemAttr.OSSYSATTR_MD]; } set { m_values[(int)OSSystemAttr.OSSYSATTR_MD] = value; } }
}
