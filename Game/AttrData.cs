/// <summary>
/// Holds eight integer character stats, each kept inside its own EvalueInit and exposed as a plain
/// int property that reads and writes m_value. A copy constructor duplicates all eight. The +, -
/// and float * operators each build a new AttrData from a copy of the left operand, so neither
/// operand is modified. Arithmetic is applied stat by stat, with m_score combined like the others.
/// </summary>
public class AttrData
{
	/// <summary>
	/// Each instance creates this field with 0, so a fresh AttrData starts with all stats at zero;
	/// the property only forwards m_value, and the seven pairs below repeat this pattern.
	/// </summary>
	private EvalueInit _m_maxHP = new EvalueInit(0);

	public int m_maxHP
	{
		get
		{
			return _m_maxHP.m_value;
		}

		set
		{
			_m_maxHP.m_value = value;
		}
	}

	private EvalueInit _m_attack = new EvalueInit(0);

	public int m_attack
	{
		get
		{
			return _m_attack.m_value;
		}

		set
		{
			_m_attack.m_value = value;
		}
	}
	
	private EvalueInit _m_defense = new EvalueInit(0);

	public int m_defense
	{
		get
		{
			return _m_defense.m_value;
		}

		set
		{
			_m_defense.m_value = value;
		}
	}
	
	private EvalueInit _m_magicDefense = new EvalueInit(0);

	public int m_magicDefense
	{
		get
		{
			return _m_magicDefense.m_value;
		}

		set
		{
			_m_magicDefense.m_value = value;
		}
	}

	private EvalueInit _m_crit = new EvalueInit(0);

	public int m_crit
	{
		get
		{
			return _m_crit.m_value;
		}

		set
		{
			_m_crit.m_value = value;
		}
	}

	private EvalueInit _m_hit = new EvalueInit(0);

	public int m_hit
	{
		get
		{
			return _m_hit.m_value;
		}

		set
		{
			_m_hit.m_value = value;
		}
	}

	private EvalueInit _m_dodge = new EvalueInit(0);

	public int m_dodge
	{
		get
		{
			return _m_dodge.m_value;
		}

		set
		{
			_m_dodge.m_value = value;
		}
	}

	private EvalueInit _m_score = new EvalueInit(0);

	public int m_score
	{
		get
		{
			return _m_score.m_value;
		}

		set
		{
			_m_score.m_value = value;
		}
	}

    public AttrData()
    {
	}

	/// <summary>
	/// Goes through the properties, so the copy has its own EvalueInit fields holding the same
	/// numbers instead of sharing those of copy.
	/// </summary>
	public AttrData(AttrData copy)
	{
		m_maxHP = copy.m_maxHP;
		m_attack = copy.m_attack;
		m_dodge = copy.m_dodge;
		m_crit = copy.m_crit;
		m_defense = copy.m_defense;
		m_hit = copy.m_hit;
		m_magicDefense = copy.m_magicDefense;
		m_score = copy.m_score;
	}

    public static AttrData operator +(AttrData lhs, AttrData rhs)
    {
        AttrData attr = new AttrData(lhs);
        attr.m_maxHP += rhs.m_maxHP;
        attr.m_attack += rhs.m_attack;
		attr.m_dodge += rhs.m_dodge;
		attr.m_crit += rhs.m_crit;
		attr.m_defense += rhs.m_defense;
		attr.m_hit += rhs.m_hit;
		attr.m_magicDefense += rhs.m_magicDefense;
		attr.m_score += rhs.m_score;
        return attr;
    }

    public static AttrData operator -(AttrData lhs, AttrData rhs)
    {
        AttrData attr = new AttrData(lhs);
        attr.m_maxHP -= rhs.m_maxHP;
        attr.m_attack -= rhs.m_attack;
        attr.m_dodge -= rhs.m_dodge;
        attr.m_crit -= rhs.m_crit;
        attr.m_defense -= rhs.m_defense;
        attr.m_hit -= rhs.m_hit;
        attr.m_magicDefense -= rhs.m_magicDefense;
        attr.m_score -= rhs.m_score;
        return attr;
    }

    public static AttrData operator *(AttrData lhs, float obj)
    {
        AttrData attr = new AttrData(lhs);
        // The int cast truncates toward zero: maxHP 7 times 0.5f gives 3.5 and becomes 3, while -7
        // gives -3.
        attr.m_maxHP = (int)(attr.m_maxHP * obj);
        attr.m_attack = (int)(attr.m_attack * obj);
        attr.m_dodge = (int)(attr.m_dodge * obj);
        attr.m_crit = (int)(attr.m_crit * obj);
        attr.m_defense = (int)(attr.m_defense * obj);
        attr.m_hit = (int)(attr.m_hit * obj);
        attr.m_magicDefense = (int)(attr.m_magicDefense * obj);
        attr.m_score = (int)(attr.m_score * obj);

        return attr;
    }
}
