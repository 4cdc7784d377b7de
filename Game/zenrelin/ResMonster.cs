/*
 * Describes one monster definition as a protobuf-net message: numeric stats, model and sound
 * strings, skill, buff and trap id lists, and chat and trigger settings, each bound to a fixed
 * field tag. Integers live in EvalueInit objects and the single long in an EvalueLone, each
 * reached through m_value, while strings sit in ordinary fields. The four list properties are
 * get-only and share one pattern: an empty backing list is returned directly, and a non-empty one
 * is read through an EvalueListInt built on first access. All non-list fields except head and
 * destroyicon are marked required; those two are optional with defaults.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMonster")]
  public class ResMonster : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();		
    /// <summary>
    /// TwosComplement writes the value as a plain varint, so negative numbers take the full ten
    /// bytes on the wire; every integer and long member in this class uses it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit();		
    /// <summary>
    /// Tags, not declaration order, identify fields on the wire: this is tag 4 because name and
    /// title, declared near the end of the class, hold tags 2 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    /// <summary>
    /// The only 64-bit stat here, so it uses the EvalueLone wrapper instead of EvalueInit;
    /// ResMonsterModel declares its maxHP as a 32-bit int.
    /// </summary>
    private EvalueLone _maxHP = new EvalueLone();		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _attackSpeed = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackSpeed
    {
      get { return _attackSpeed.m_value; }
      set { _attackSpeed.m_value = value; }
    }
    private EvalueInit _moveSpeed = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeed
    {
      get { return _moveSpeed.m_value; }
      set { _moveSpeed.m_value = value; }
    }
    private EvalueInit _PABodyValue = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"PABodyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PABodyValue
    {
      get { return _PABodyValue.m_value; }
      set { _PABodyValue.m_value = value; }
    }
    /// <summary>
    /// String fields have no initializer and start null until set or deserialized.
    /// </summary>
    private string _modelPath;		
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"modelPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string modelPath
    {
      get { return _modelPath; }
      set { _modelPath = value; }
    }
    private EvalueInit _initialAttackDistance = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"initialAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int initialAttackDistance
    {
      get { return _initialAttackDistance.m_value; }
      set { _initialAttackDistance.m_value = value; }
    }
    private EvalueInit _minAttackDistance = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"minAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minAttackDistance
    {
      get { return _minAttackDistance.m_value; }
      set { _minAttackDistance.m_value = value; }
    }
    private EvalueInit _maxAttackDistance = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"maxAttackDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxAttackDistance
    {
      get { return _maxAttackDistance.m_value; }
      set { _maxAttackDistance.m_value = value; }
    }
    private EvalueInit _shape = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"shape", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shape
    {
      get { return _shape.m_value; }
      set { _shape.m_value = value; }
    }
    /// <summary>
    /// A repeated member with no IsRequired: an empty list writes nothing, and a record without tag
    /// 22 reads back with this list still empty.
    /// </summary>
    private readonly List<int> _skill = new List<int>();
    private EvalueListInt _skillEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(22, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skill
    {
      // There is no setter, so the serializer can only add to the list this getter returns; while
      // _skill is empty that is _skill itself.
      get
      {
        if (_skill.Count == 0)
          return _skill;
        // After the first read of a non-empty list the same EvalueListInt is reused, so reading
        // skill twice when it holds two ids builds one wrapper; it is rebuilt from _skill only
        // when its m_value has no items.
        if (_skillEvalue.m_value.Count == 0)
          _skillEvalue = new EvalueListInt(_skill);
        return _skillEvalue.m_value;
      }
    }
    /// <summary>
    /// The near and far skill orders are kept as raw text; nothing in this class parses them.
    /// </summary>
    private string _nearSkillOrder;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"nearSkillOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string nearSkillOrder
    {
      get { return _nearSkillOrder; }
      set { _nearSkillOrder = value; }
    }
    private string _farSkillOrder;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"farSkillOrder", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string farSkillOrder
    {
      get { return _farSkillOrder; }
      set { _farSkillOrder = value; }
    }
    private EvalueInit _aiType = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"aiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aiType
    {
      get { return _aiType.m_value; }
      set { _aiType.m_value = value; }
    }
    private EvalueInit _rateDrop = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"rateDrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rateDrop
    {
      get { return _rateDrop.m_value; }
      set { _rateDrop.m_value = value; }
    }
    private string _deadvoise;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"deadvoise", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string deadvoise
    {
      get { return _deadvoise; }
      set { _deadvoise = value; }
    }
    private string _name;
    /// <summary>
    /// Declared late but tagged 2, so protobuf-net, which writes members in tag order, puts it
    /// right after ID on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _title;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private EvalueInit _chatTriggerType = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"chatTriggerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chatTriggerType
    {
      get { return _chatTriggerType.m_value; }
      set { _chatTriggerType.m_value = value; }
    }
    private EvalueInit _chatTriggerValue = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"chatTriggerValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chatTriggerValue
    {
      get { return _chatTriggerValue.m_value; }
      set { _chatTriggerValue.m_value = value; }
    }
    private string _chatContent;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
    private EvalueInit _chatAnim = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"chatAnim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chatAnim
    {
      get { return _chatAnim.m_value; }
      set { _chatAnim.m_value = value; }
    }
    private EvalueInit _isTriggerQTE = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"isTriggerQTE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isTriggerQTE
    {
      get { return _isTriggerQTE.m_value; }
      set { _isTriggerQTE.m_value = value; }
    }
    private EvalueInit _attacktype = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"attacktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attacktype
    {
      get { return _attacktype.m_value; }
      set { _attacktype.m_value = value; }
    }
    /// <summary>
    /// Buff ids follow the same empty-then-wrapped list pattern as skill, under tag 34.
    /// </summary>
    private readonly List<int> _BuffId = new List<int>();
    private EvalueListInt _BuffIdEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(34, Name=@"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> BuffId
    {
      get
      {
        if (_BuffId.Count == 0)
          return _BuffId;
        if (_BuffIdEvalue.m_value.Count == 0)
          _BuffIdEvalue = new EvalueListInt(_BuffId);
        return _BuffIdEvalue.m_value;
      }
    }
    private EvalueInit _modelScale = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"modelScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelScale
    {
      get { return _modelScale.m_value; }
      set { _modelScale.m_value = value; }
    }
    /// <summary>
    /// Same list pattern again, under tag 36.
    /// </summary>
    private readonly List<int> _dropTrapId = new List<int>();
    private EvalueListInt _dropTrapIdEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(36, Name=@"dropTrapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> dropTrapId
    {
      get
      {
        if (_dropTrapId.Count == 0)
          return _dropTrapId;
        if (_dropTrapIdEvalue.m_value.Count == 0)
          _dropTrapIdEvalue = new EvalueListInt(_dropTrapId);
        return _dropTrapIdEvalue.m_value;
      }
    }
    private EvalueInit _attacknum = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"attacknum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attacknum
    {
      get { return _attacknum.m_value; }
      set { _attacknum.m_value = value; }
    }
    /// <summary>
    /// Same list pattern again, under tag 38.
    /// </summary>
    private readonly List<int> _birthbuff = new List<int>();
    private EvalueListInt _birthbuffEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(38, Name=@"birthbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> birthbuff
    {
      get
      {
        if (_birthbuff.Count == 0)
          return _birthbuff;
        if (_birthbuffEvalue.m_value.Count == 0)
          _birthbuffEvalue = new EvalueListInt(_birthbuff);
        return _birthbuffEvalue.m_value;
      }
    }
    /// <summary>
    /// Optional string initialised to an empty string, so a record without tag 39 reads back with
    /// an empty head rather than null.
    /// </summary>
    private string _head = "";
    /// <summary>
    /// protobuf-net compares against this DefaultValue and skips writing tag 39 when head equals
    /// it.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string head
    {
      get { return _head; }
      set { _head = value; }
    }
    private EvalueInit _destroyicon = new EvalueInit();		
    /// <summary>
    /// Optional like head: protobuf-net skips tag 40 on write when the value is 0, and leaves the
    /// field untouched when the tag is absent on read.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"destroyicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int destroyicon
    {
      get { return _destroyicon.m_value; }
      set { _destroyicon.m_value = value; }
    }
    /// <summary>
    /// Per-instance store for fields outside this contract, created only when GetExtensionObject is
    /// asked to with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
