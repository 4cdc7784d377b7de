/*
 * Protobuf-net contracts for card wake-up data. CardWakeUpID is a composite key of card and
 * wakeSort, and CardWakeUseItem pairs an item id with a count. ResCardWakeUp is one row keyed by a
 * CardWakeUpID, listing input and wake items, two ratios, a skill, an optional replacement skill
 * and a score. ResCardWakeUpList carries all rows as repeated field 1. Every int member is kept in
 * an EvalueInit and reached through its m_value field. Because CardWakeUpID overrides equality and
 * hashing, rows can be found in hashed collections by building a new key from the same two
 * numbers.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="CardWakeUpID")]
  public class CardWakeUpID : IExtensible
  {
    /// <summary>
    /// The parameterless constructor lets protobuf-net create the key before it fills in card and
    /// wakeSort.
    /// </summary>
    public CardWakeUpID()
    {
    }

    private EvalueInit _card = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="card", DataFormat = DataFormat.TwosComplement)]
    public int card
    {
      get{ return _card.m_value;}
      set { _card.m_value = value;}
    }

    private EvalueInit _wakeSort = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="wakeSort", DataFormat = DataFormat.TwosComplement)]
    public int wakeSort
    {
      get{ return _wakeSort.m_value;}
      set { _wakeSort.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Builds a key for lookups. For example, new CardWakeUpID(12, 3) equals any row key with card
    /// 12 and wakeSort 3.
    /// </summary>
    public CardWakeUpID(int id, int sort)
    {
        card = id;
        wakeSort = sort;
    }

    /// <summary>
    /// Card 12 and sort 3 give 12003. Keys that Equals reports as equal always give the same
    /// number, since both read only card and wakeSort.
    /// </summary>
    public override int GetHashCode()
    {
        return card*1000+wakeSort;
    }

    public bool Equals(CardWakeUpID obj)
    {
        return (obj.card == card) && (obj.wakeSort == wakeSort);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Other types come back null from the as cast and yield false. Only a CardWakeUpID reaches
        // the field comparison.
        var cardWakeUpID = obj as CardWakeUpID;
        if (cardWakeUpID == null)
        {
            return false;
        }
        else
        {
            return Equals(cardWakeUpID);
        }
    }
}
  [Serializable, ProtoContract(Name="CardWakeUseItem")]
  public class CardWakeUseItem : IExtensible
  {

    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get{ return _id.m_value;}
      set { _id.m_value = value;}
    }

    private EvalueInit _num = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get{ return _num.m_value;}
      set { _num.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResCardWakeUp")]
  public class ResCardWakeUp : IExtensible
  {

    /// <summary>
    /// A nested message, not an int: the key is written as a sub-message holding card and wakeSort.
    /// It stays null until it is assigned or deserialized.
    /// </summary>
    private CardWakeUpID _ID;
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
    public CardWakeUpID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private EvalueInit _level = new EvalueInit();
    /// <summary>
    /// Uses tag 3 although it is declared before name (tag 2). Protobuf-net places members by tag,
    /// so declaration order has no effect on the wire.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get{ return _level.m_value;}
      set { _level.m_value = value;}
    }

    private string _name;
    [ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private EvalueInit _wakeNum = new EvalueInit();
    [ProtoMember(4, IsRequired = true, Name="wakeNum", DataFormat = DataFormat.TwosComplement)]
    public int wakeNum
    {
      get{ return _wakeNum.m_value;}
      set { _wakeNum.m_value = value;}
    }

    /// <summary>
    /// Both item lists hold CardWakeUseItem entries and are getter-only, so reading appends to them
    /// instead of replacing them.
    /// </summary>
    private readonly List<CardWakeUseItem> _inputItem = new List<CardWakeUseItem>();
    [ProtoMember(5, Name="inputItem", DataFormat = DataFormat.Default)]
    public List<CardWakeUseItem> inputItem
    {
      get { return _inputItem; }
    }

    private readonly List<CardWakeUseItem> _wakeItem = new List<CardWakeUseItem>();
    [ProtoMember(6, Name="wakeItem", DataFormat = DataFormat.Default)]
    public List<CardWakeUseItem> wakeItem
    {
      get { return _wakeItem; }
    }

    private EvalueInit _inputPropertyRatio = new EvalueInit();
    [ProtoMember(7, IsRequired = true, Name="inputPropertyRatio", DataFormat = DataFormat.TwosComplement)]
    public int inputPropertyRatio
    {
      get{ return _inputPropertyRatio.m_value;}
      set { _inputPropertyRatio.m_value = value;}
    }

    private EvalueInit _skill = new EvalueInit();
    [ProtoMember(8, IsRequired = true, Name="skill", DataFormat = DataFormat.TwosComplement)]
    public int skill
    {
      get{ return _skill.m_value;}
      set { _skill.m_value = value;}
    }

    private string _skillName;
    [ProtoMember(9, IsRequired = true, Name="skillName", DataFormat = DataFormat.Default)]
    public string skillName
    {
      get { return _skillName; }
      set { _skillName = value; }
    }

    /// <summary>
    /// An optional member. With DefaultValue(0), protobuf-net leaves it out of the output when the
    /// value is 0.
    /// </summary>
    private EvalueInit _replaceSkill = new EvalueInit();
    [ProtoMember(10, IsRequired = false, Name="replaceSkill", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int replaceSkill
    {
      get{ return _replaceSkill.m_value;}
      set { _replaceSkill.m_value = value;}
    }

    /// <summary>
    /// Starts as an empty string, matching its DefaultValue. A row without field 11 therefore reads
    /// as empty rather than null, and an empty value is not written.
    /// </summary>
    private string _replaceSkillName = "";
    [DefaultValue("")]
    [ProtoMember(11, IsRequired = false, Name="replaceSkillName", DataFormat = DataFormat.Default)]
    public string replaceSkillName
    {
      get { return _replaceSkillName; }
      set { _replaceSkillName = value; }
    }

    /// <summary>
    /// Tags 12 and 13 come after the optional 10 and 11. Both are required, so they are written
    /// even when zero.
    /// </summary>
    private EvalueInit _score = new EvalueInit();
    [ProtoMember(12, IsRequired = true, Name="score", DataFormat = DataFormat.TwosComplement)]
    public int score
    {
      get{ return _score.m_value;}
      set { _score.m_value = value;}
    }

    private EvalueInit _wakePropertyRatio = new EvalueInit();
    [ProtoMember(13, IsRequired = true, Name="wakePropertyRatio", DataFormat = DataFormat.TwosComplement)]
    public int wakePropertyRatio
    {
      get{ return _wakePropertyRatio.m_value;}
      set { _wakePropertyRatio.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResCardWakeUpList")]
  public class ResCardWakeUpList : IExtensible
  {
    private readonly List<ResCardWakeUp> _list = new List<ResCardWakeUp>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResCardWakeUp> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
