/*
 * Holds seven float combat stats filled from several zenrelin resource records and offers ways to
 * read, change, combine and print them. Stats can be looked up or increased by name or by an
 * EAttrType index, with the index turned into a name first. GetString builds display text from
 * TextData labels, and GetLuaTable builds a Lua table literal. The operators return new objects
 * combined field by field.
 */
using zenrelin;
using System.Text;

public class CCommonAttr
{
    /// <summary>
    /// Stats stay float here; only GetVaule and GetString cut them to whole numbers.
    /// </summary>
    public float maxHP;

    public float attack;

    public float defense;

    public float magicDefense;

    public float hit;

    public float dodge;

    public float crit;

    public CCommonAttr()
    {

    }

    /// <summary>
    /// The four resource constructors copy the same seven fields by name, so each source type must
    /// expose all of them.
    /// </summary>
    public CCommonAttr(zenrelin.ResItem data)
    {
        maxHP = data.maxHP;
        attack = data.attack;
        defense = data.defense;
        magicDefense = data.magicDefense;
        hit = data.hit;
        dodge = data.dodge;
        crit = data.crit;
    }

    public CCommonAttr(zenrelin.ResPetEquipUpgrade data)
    {
        maxHP = data.maxHP;
        attack = data.attack;
        defense = data.defense;
        magicDefense = data.magicDefense;
        hit = data.hit;
        dodge = data.dodge;
        crit = data.crit;
    }

    public CCommonAttr(zenrelin.ResPet data)
    {
        maxHP = data.maxHP;
        attack = data.attack;
        defense = data.defense;
        magicDefense = data.magicDefense;
        hit = data.hit;
        dodge = data.dodge;
        crit = data.crit;
    }

    public CCommonAttr(zenrelin.ResPetModel data)
    {
        maxHP = data.maxHP;
        attack = data.attack;
        defense = data.defense;
        magicDefense = data.magicDefense;
        hit = data.hit;
        dodge = data.dodge;
        crit = data.crit;
    }

    public int GetVaule(string attrName)
    {
        float value = 0f;
        switch (attrName)
        {
            case "attack":
                value = attack;
                break;
            case "maxHP":
                value = maxHP;
                break;
            case "defense":
                value = defense;
                break;
            case "magicDefense":
                value = magicDefense;
                break;
            case "hit":
                value = hit;
                break;
            case "dodge":
                value = dodge;
                break;
            case "crit":
                value = crit;
                break;
            default:
                UnityEngine.Debug.LogError("Can not find attr:" + attrName);
                break;
        }
        // Unknown names log an error and return 0; the cast truncates toward zero, so 12.9 gives
        // 12 and -1.5 gives -1.
        return (int)value;
    }

    public int GetVaule(int attrIndex)
    {
        // An index with no name mapping yields an empty string, which falls through to the default
        // case and returns 0 after logging.
        return GetVaule(GetAttrName(attrIndex));
    }

    public static string GetAttrName(int index)
    {
        // Indexes outside the seven mapped EAttrType values return this empty string.
        string attrName = "";
        switch (index)
        {
            case (int)EAttrType.MaxHp:
                attrName = "maxHP";
                break;
            case (int)EAttrType.Attack:
                attrName = "attack";
                break;
            case (int)EAttrType.Defense:
                attrName = "defense";
                break;
            case (int)EAttrType.MagicDefense:
                attrName = "magicDefense";
                break;
            case (int)EAttrType.Crit:
                attrName = "crit";
                break;
            case (int)EAttrType.Hit:
                attrName = "hit";
                break;
            case (int)EAttrType.Dodge:
                attrName = "dodge";
                break;
        }
        return attrName;
    }

    public void AddVaule(string attrName, float value)
    {
        // An unknown name logs an error and leaves every stat unchanged.
        switch (attrName)
        {
            case "attack":
                attack += value;
                break;
            case "maxHP":
                maxHP += value;
                break;
            case "defense":
                defense += value;
                break;
            case "magicDefense":
                magicDefense += value;
                break;
            case "hit":
                hit += value;
                break;
            case "dodge":
                dodge += value;
                break;
            case "crit":
                crit += value;
                break;
            default:
                UnityEngine.Debug.LogError("Can not find attr:" + attrName);
                break;
        }
    }

    public void AddVaule(int attrIndex, float value)
    {
        // Resolves the index to a name and applies the same cases as the string overload; the log
        // shows the index rather than the name.
        switch (GetAttrName(attrIndex))
        {
            case "attack":
                attack += value;
                break;
            case "maxHP":
                maxHP += value;
                break;
            case "defense":
                defense += value;
                break;
            case "magicDefense":
                magicDefense += value;
                break;
            case "hit":
                hit += value;
                break;
            case "dodge":
                dodge += value;
                break;
            case "crit":
                crit += value;
                break;
            default:
                UnityEngine.Debug.LogError("Can not find attr:" + attrIndex);
                break;
        }
    }

	public string GetString(string linkStr1, string linkStr2, bool ignoreZero, int lineNum)
	{
		StringBuilder strbuild = new StringBuilder();
		int num = 0;
        // For each stat, appends its label, linkStr1 and the floored value. It puts linkStr2
        // between entries and a line break after every lineNum entries, and each break restarts
        // the separator count.
        System.Action<float, int> ier = (value, textID) =>
        {
            // With ignoreZero set, negative values are skipped as well as zeros, since only values
            // above 0 pass.
            if (value > 0 || !ignoreZero)
            {
                if (num > 0)
                {
                    strbuild.Append(linkStr2);
                }

                strbuild.Append(TextData.GetText(textID));
                strbuild.Append(linkStr1);
                // Floor rounds down, so 20.7 prints 20 and -1.5 prints -2.
                strbuild.Append(System.Math.Floor(value).ToString());
                ++num;
                // Example: take lineNum 2, linkStr1 ":", linkStr2 ", ", ignoreZero set, maxHP 100,
                // attack 20.7, defense 0 and magicDefense 5. This gives text 2306 then ":100, ",
                // text 2308 then ":20" and a line break. The next line starts with text 2310 and
                // ":5" without a separator. A lineNum of 0 or below never matches, so no line
                // breaks are added.
                if (num == lineNum)
                {
                    num = 0;
                    strbuild.Append("\n");
                }
            }
        };
		// The stats are listed in this fixed order, and a line break is left at the end when
		// lineNum is positive and the number of shown stats is a multiple of it.
		ier (maxHP, 2306);
		ier (attack, 2308);
		ier (defense, 2309);
		ier (magicDefense, 2310);
		ier (hit, 2311);
		ier (dodge, 2312);
		ier (crit, 2313);
		return strbuild.ToString ();
	}

	/// <summary>
	/// Each operator builds a new object, leaving both operands unchanged.
	/// </summary>
	public static CCommonAttr operator + (CCommonAttr lhs, CCommonAttr rhs) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP + rhs.maxHP,
            attack = lhs.attack + rhs.attack,
            dodge = lhs.dodge + rhs.dodge,
            crit = lhs.crit + rhs.crit,
            defense = lhs.defense + rhs.defense,
            hit = lhs.hit + rhs.hit,
            magicDefense = lhs.magicDefense + rhs.magicDefense
        };
	}

	public static CCommonAttr operator - (CCommonAttr lhs, CCommonAttr rhs) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP - rhs.maxHP,
            attack = lhs.attack - rhs.attack,
            dodge = lhs.dodge - rhs.dodge,
            crit = lhs.crit - rhs.crit,
            defense = lhs.defense - rhs.defense,
            hit = lhs.hit - rhs.hit,
            magicDefense = lhs.magicDefense - rhs.magicDefense
        };
    }

    /// <summary>
    /// Multiplies field by field, so each stat of lhs is scaled by the matching stat of rhs.
    /// </summary>
    public static CCommonAttr operator *(CCommonAttr lhs, CCommonAttr rhs) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP * rhs.maxHP,
            attack = lhs.attack * rhs.attack,
            dodge = lhs.dodge * rhs.dodge,
            crit = lhs.crit * rhs.crit,
            defense = lhs.defense * rhs.defense,
            hit = lhs.hit * rhs.hit,
            magicDefense = lhs.magicDefense * rhs.magicDefense
        };
    }

	/// <summary>
	/// Uses float division, so a value of 0 gives infinities, or NaN for zero fields, rather than
	/// an exception.
	/// </summary>
	public static CCommonAttr operator / (CCommonAttr lhs, float value) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP / value,
            attack = lhs.attack / value,
            dodge = lhs.dodge / value,
            crit = lhs.crit / value,
            defense = lhs.defense / value,
            hit = lhs.hit / value,
            magicDefense = lhs.magicDefense / value
        };
    }

	public static CCommonAttr operator *(CCommonAttr lhs, float value) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP * value,
            attack = lhs.attack * value,
            dodge = lhs.dodge * value,
            crit = lhs.crit * value,
            defense = lhs.defense * value,
            hit = lhs.hit * value,
            magicDefense = lhs.magicDefense * value
        };
    }

	/// <summary>
	/// Adds the same amount to all seven stats.
	/// </summary>
	public static CCommonAttr operator +(CCommonAttr lhs, float value) {
        return new CCommonAttr
        {
            maxHP = lhs.maxHP + value,
            attack = lhs.attack + value,
            dodge = lhs.dodge + value,
            crit = lhs.crit + value,
            defense = lhs.defense + value,
            hit = lhs.hit + value,
            magicDefense = lhs.magicDefense + value
        };
    }

    public static string GetLuaTable(CCommonAttr attr)
    {
        StringBuilder strbuild = new StringBuilder();
        strbuild.Append("{");
        // For maxHP 100 and attack 20.5 the result starts {maxHP=100,attack=20.5, with numbers
        // formatted by the current culture; the field order differs from GetString.
        strbuild.AppendFormat("maxHP={0}", attr.maxHP);
        strbuild.AppendFormat(",attack={0}", attr.attack);
        strbuild.AppendFormat(",dodge={0}", attr.dodge);
        strbuild.AppendFormat(",crit={0}", attr.crit);
        strbuild.AppendFormat(",defense={0}", attr.defense);
        strbuild.AppendFormat(",hit={0}", attr.hit);
        strbuild.AppendFormat(",magicDefense={0}", attr.magicDefense);
        strbuild.Append("}");
        return strbuild.ToString();
    }
}
