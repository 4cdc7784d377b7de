/*
 * Protobuf-net contracts for FuWenTaoZhuang rows. FuWenTaoZhuangID is a composite id-and-sort key
 * with value equality. ResFuWenTaoZhuang holds a condition, seven stat values, a score, a Runeid
 * list and a name, and ResFuWenTaoZhuangList carries the rows as repeated field 1. Int members are
 * held in EvalueInit objects. The Runeid list is first filled as a plain List<int> during reading,
 * then handed out through an EvalueListInt built from it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="FuWenTaoZhuangID")]
  public class FuWenTaoZhuangID : IExtensible
  {
    public FuWenTaoZhuangID()
    {
    }

    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get{ return _id.m_value;}
      set { _id.m_value = value;}
    }

    private EvalueInit _sort = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="sort", DataFormat = DataFormat.TwosComplement)]
    public int sort
    {
      get{ return _sort.m_value;}
      set { _sort.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Builds a lookup key. For example, new FuWenTaoZhuangID(4, 2) equals any row ID with id 4 and
    /// sort 2.
    /// </summary>
    public FuWenTaoZhuangID(int _id, int _sort)
    {
        id = _id;
        sort = _sort;
    }

    public override int GetHashCode()
    {
        // Id 4 and sort 2 give 4002. Equals compares the same two fields, so equal keys always
        // hash alike.
        return id*1000+sort;
    }

    public bool Equals(FuWenTaoZhuangID obj)
    {
        // Checks sort before id. The order only changes which comparison short-circuits, not the
        // result.
        return (obj.sort == sort) && (obj.id == id);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Null and other types give false here. Only a FuWenTaoZhuangID reaches the field
        // comparison.
        var spriteSequenceID = obj as FuWenTaoZhuangID;
        if (spriteSequenceID == null)
        {
            return false;
        }
        else
        {
            return Equals(spriteSequenceID);
        }
    }
}
  [Serializable, ProtoContract(Name="ResFuWenTaoZhuang")]
  public class ResFuWenTaoZhuang : IExtensible
  {

    /// <summary>
    /// The key is stored as a nested message. It stays null until it is assigned or read from data.
    /// </summary>
    private FuWenTaoZhuangID _ID;
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
    public FuWenTaoZhuangID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private EvalueInit _condition = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="condition", DataFormat = DataFormat.TwosComplement)]
    public int condition
    {
      get{ return _condition.m_value;}
      set { _condition.m_value = value;}
    }

    private EvalueInit _maxHP = new EvalueInit();
    [ProtoMember(3, IsRequired = true, Name="maxHP", DataFormat = DataFormat.TwosComplement)]
    public int maxHP
    {
      get{ return _maxHP.m_value;}
      set { _maxHP.m_value = value;}
    }

    private EvalueInit _attack = new EvalueInit();
    [ProtoMember(4, IsRequired = true, Name="attack", DataFormat = DataFormat.TwosComplement)]
    public int attack
    {
      get{ return _attack.m_value;}
      set { _attack.m_value = value;}
    }

    private EvalueInit _defense = new EvalueInit();
    [ProtoMember(5, IsRequired = true, Name="defense", DataFormat = DataFormat.TwosComplement)]
    public int defense
    {
      get{ return _defense.m_value;}
      set { _defense.m_value = value;}
    }

    private EvalueInit _magicDefense = new EvalueInit();
    [ProtoMember(6, IsRequired = true, Name="magicDefense", DataFormat = DataFormat.TwosComplement)]
    public int magicDefense
    {
      get{ return _magicDefense.m_value;}
      set { _magicDefense.m_value = value;}
    }

    private EvalueInit _crit = new EvalueInit();
    [ProtoMember(7, IsRequired = true, Name="crit", DataFormat = DataFormat.TwosComplement)]
    public int crit
    {
      get{ return _crit.m_value;}
      set { _crit.m_value = value;}
    }

    private EvalueInit _hit = new EvalueInit();
    [ProtoMember(8, IsRequired = true, Name="hit", DataFormat = DataFormat.TwosComplement)]
    public int hit
    {
      get{ return _hit.m_value;}
      set { _hit.m_value = value;}
    }

    private EvalueInit _dodge = new EvalueInit();
    [ProtoMember(9, IsRequired = true, Name="dodge", DataFormat = DataFormat.TwosComplement)]
    public int dodge
    {
      get{ return _dodge.m_value;}
      set { _dodge.m_value = value;}
    }

    private EvalueInit _score = new EvalueInit();
    [ProtoMember(10, IsRequired = true, Name="score", DataFormat = DataFormat.TwosComplement)]
    public int score
    {
      get{ return _score.m_value;}
      set { _score.m_value = value;}
    }

    /// <summary>
    /// A plain list that protobuf-net adds rune ids into while reading. Once it has entries,
    /// callers get the list inside _RuneidEvalue instead.
    /// </summary>
    private readonly List<int> _Runeid = new List<int>();
    /// <summary>
    /// Rebuilt from _Runeid on any read that finds its list empty while _Runeid has entries.
    /// </summary>
    private EvalueListInt _RuneidEvalue = new EvalueListInt();
    [ProtoMember(11, Name="Runeid", DataFormat = DataFormat.TwosComplement)]
    public List<int> Runeid
    {
      get
      {
          // While nothing has been read, the getter hands out _Runeid itself, so deserialization
          // appends to it.
          if(_Runeid.Count == 0)
          {
              return _Runeid;
          }
          // On the first read after data has arrived, _Runeid is wrapped in a new EvalueListInt.
          // Later reads reuse it while its list has entries. If that list is emptied, the next
          // read builds it again from _Runeid.
          if(_RuneidEvalue.m_value.Count == 0)
          {
              _RuneidEvalue = new EvalueListInt(_Runeid);
          }
          // Once _Runeid has entries, every read returns this wrapped list rather than _Runeid.
          return _RuneidEvalue.m_value;
      }
    }

    private string _name;
    [ProtoMember(12, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResFuWenTaoZhuangList")]
  public class ResFuWenTaoZhuangList : IExtensible
  {

    private readonly List<ResFuWenTaoZhuang> _list = new List<ResFuWenTaoZhuang>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResFuWenTaoZhuang> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
