/*
 * Defines protobuf-net message contracts that protobuf-net turns to and from bytes for a challenge
 * battle: damage from normal attacks, buff and attribute changes, buff add or remove,
 * per-participant state and scores, and a war-info request and reply. Each class is a plain data
 * holder, and the ProtoMember numbers on its members are what identify those members on the wire.
 * Several messages come in pairs, where the second repeats the first's fields under the same
 * numbers and adds a required rid at field 100. ChanllengeObject is the record nested inside the
 * result and objects lists, and DamageInfo, AttrChangedInfo and BuffInfo are nested the same way.
 * Every class implements IExtensible, so fields a reader does not recognise are kept rather than
 * dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace tortador
{
  #region Messages

  /// <summary>
  /// Carries one optional skill and a repeated list of DamageInfo. The Name string is the message
  /// name in the wire schema, so the C# class can be renamed safely as long as this string and the
  /// field numbers stay the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeNormalAttackDamage")]
  public class CSChanllengeNormalAttackDamage : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Optional nested message. With IsRequired false and DefaultValue(null), protobuf-net writes
    /// nothing for field 1 while this is null, and a reader that finds no field 1 leaves it null,
    /// so consumers must check for null before use.
    /// </summary>
    private PvpSkillInfo _skill = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
    public PvpSkillInfo skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    /// <summary>
    /// Read-only and with no setter, so the list is never null: protobuf-net adds each decoded
    /// element to this existing list. An empty list writes no bytes and reads back as an empty
    /// list. Merging bytes into an instance that already holds entries appends to them rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamageInfo> _damages = new global::System.Collections.Generic.List<DamageInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DamageInfo> damages
    {
      get { return _damages; }
    }
  
    /// <summary>
    /// Holds fields the reader did not recognise. Extensible.GetExtensionObject creates it lazily
    /// and only when createIfMissing is true, and this is what lets unknown fields survive a read
    /// followed by a write. The explicit interface implementation keeps it off the class's public
    /// surface.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

	#region Messages

  /// <summary>
  /// Wraps a single repeated list of ChanllengeObject records under field 1 and has no other
  /// members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeNormalAttack")]
  public class SCChanllengeNormalAttack : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each element is written as its own length-prefixed field-1 entry, with a one-byte key, 0x0A,
    /// because 1 is below 16. A decoded list keeps the order in which the entries arrived.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeObject> _result = new global::System.Collections.Generic.List<ChanllengeObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChanllengeObject> result
    {
      get { return _result; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
  #region Messages
  
  /// <summary>
  /// Uses the same numbers, types and formats for fields 1 and 2 as CSChanllengeNormalAttackDamage,
  /// and adds rid at field 100. Edits to either shared field have to be made in both classes to
  /// keep them matching.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeNormalAttackDamage")]
  public class SCChanllengeNormalAttackDamage : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// IsRequired true makes protobuf-net write rid even when it is 0. Field 100 needs a two-byte
    /// key: (100 &lt;&lt; 3) | 0 = 800, which is the varint A0 06. TwosComplement is a plain
    /// varint, so a value of 5 takes one byte, while a negative value always takes ten.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Same optional skill as the CS variant: it is skipped while null and left null when absent.
    /// </summary>
    private PvpSkillInfo _skill = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
    public PvpSkillInfo skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    /// <summary>
    /// Same append-on-read list as the CS variant, and it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamageInfo> _damages = new global::System.Collections.Generic.List<DamageInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DamageInfo> damages
    {
      get { return _damages; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping, created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

	#region Messages
  
  /// <summary>
  /// Bundles buff entries, attribute changes and an optional max_hp into one message. Both lists
  /// are repeated fields and may arrive empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeBuffChangedAttr")]
  public class CSChanllengeBuffChangedAttr : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated BuffInfo under field 1; it is filled by appending and never replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BuffInfo> buff
    {
      get { return _buff; }
    }
  
    /// <summary>
    /// Repeated AttrChangedInfo under field 2, with each element in its own length-prefixed entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrChangedInfo> _attrs = new global::System.Collections.Generic.List<AttrChangedInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AttrChangedInfo> attrs
    {
      get { return _attrs; }
    }
  
    /// <summary>
    /// The initializer and DefaultValue agree on 0, so protobuf-net skips writing 0 and a reader
    /// that sees no field 3 gets 0 back. As a result an explicit 0 and an absent max_hp look the
    /// same to the receiver.
    /// </summary>
    private long _max_hp = (long)0L;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
    public long max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region Messages

  /// <summary>
  /// Has the same shape as SCChanllengeNormalAttack: one repeated ChanllengeObject list under field
  /// 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeBuffChanged")]
  public class SCChanllengeBuffChanged : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Elements append on read; an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeObject> _result = new global::System.Collections.Generic.List<ChanllengeObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChanllengeObject> result
    {
      get { return _result; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region Messages

  /// <summary>
  /// Repeats CSChanllengeBuffChangedAttr's fields 1 to 3 with the same numbers and formats, and
  /// adds a required rid at field 100.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeBuffChangedAttr")]
  public class SCChanllengeBuffChangedAttr : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Always written, even when 0, and costs a two-byte key because its field number is above 15.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Repeated BuffInfo, matching field 1 of the CS variant.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BuffInfo> buff
    {
      get { return _buff; }
    }
  
    /// <summary>
    /// Repeated AttrChangedInfo, matching field 2 of the CS variant.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrChangedInfo> _attrs = new global::System.Collections.Generic.List<AttrChangedInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AttrChangedInfo> attrs
    {
      get { return _attrs; }
    }
  
    /// <summary>
    /// Skipped on write when 0, so a receiver cannot tell an explicit 0 from a missing value.
    /// </summary>
    private long _max_hp = (long)0L;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
    public long max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region Messages
  
  /// <summary>
  /// Carries a buff list and a required add flag. Field 1 is unused here, with the list under 2 and
  /// the flag under 3, so a new member must not reuse 2 or 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeBuff")]
  public class CSChanllengeBuff : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated BuffInfo under field 2; an empty list contributes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BuffInfo> buff
    {
      get { return _buff; }
    }
  
    /// <summary>
    /// Because it is required, false is still written: key 0x18 followed by 0x00. That makes the
    /// message at least two bytes long even when the list is empty.
    /// </summary>
    private bool _add;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool add
    {
      get { return _add; }
      set { _add = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

	#region Messages
	
  /// <summary>
  /// Same fields 2 and 3 as CSChanllengeBuff, plus a required rid at field 100.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeBuff")]
  public class SCChanllengeBuff : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Written even when 0; its key encodes to A0 06.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Repeated BuffInfo under field 2, as in CSChanllengeBuff.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BuffInfo> buff
    {
      get { return _buff; }
    }
  
    /// <summary>
    /// Required, so both true and false are written.
    /// </summary>
    private bool _add;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool add
    {
      get { return _add; }
      set { _add = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

	#region Messages
  
  /// <summary>
  /// Per-participant record that other messages nest in their lists. It has 22 members, numbered 1
  /// to 22 with each number used once, but they are not declared in number order. protobuf-net
  /// matches members by number, so declaration order does not matter, and a new member needs a
  /// number above 22.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChanllengeObject")]
  public class ChanllengeObject : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Required, so a rid of 0 is still sent; TwosComplement makes any negative rid take ten bytes.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Optional nested position: skipped while null and left null when absent.
    /// </summary>
    private Possition _pos = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
    public Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
  
    /// <summary>
    /// Required, so hp is always on the wire, even at 0, unlike max_hp below, which is skipped at
    /// 0.
    /// </summary>
    private long _hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Repeated BattleStatus under field 20. Numbers from 16 up need two-byte keys, so every
    /// element costs two key bytes plus its length prefix.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleStatus> _status = new global::System.Collections.Generic.List<BattleStatus>();
    [global::ProtoBuf.ProtoMember(20, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleStatus> status
    {
      get { return _status; }
    }
  
    /// <summary>
    /// Sent only when true, as key 0x20 followed by 0x01; false is left off the wire entirely.
    /// </summary>
    private bool _is_ready = false;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_ready
    {
      get { return _is_ready; }
      set { _is_ready = value; }
    }
  
    /// <summary>
    /// Skipped on write when 0, as is every optional int or long below that defaults to 0.
    /// </summary>
    private long _max_hp = (long)0L;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
    public long max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both use "", so a string equal to "" is never written and a
    /// reader that sees no field 21 still holds "" rather than null. If the initializer and
    /// DefaultValue ever differed, a value equal to the DefaultValue would be dropped on write and
    /// then come back as the initializer.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
  
    /// <summary>
    /// Optional int under field 13; it is omitted when 0, and a negative value takes ten bytes.
    /// </summary>
    private int _dead_time = (int)0;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dead_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_time
    {
      get { return _dead_time; }
      set { _dead_time = value; }
    }
  
    /// <summary>
    /// Optional int under field 14; it is omitted when 0.
    /// </summary>
    private int _relive = (int)0;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
      get { return _relive; }
      set { _relive = value; }
    }
  
    /// <summary>
    /// Optional int under field 15, the last number that still fits a one-byte key: (15 &lt;&lt; 3)
    /// | 0 = 120, or 0x78.
    /// </summary>
    private int _targetType = (int)0;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
  
    /// <summary>
    /// Fields 6 to 12 share their numbers, names, types and formats with ChanllengeObjectScore, so
    /// a change to one copy has to be made in the other as well.
    /// </summary>
    private int _score = (int)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    /// <summary>
    /// Optional counter under field 7; it is omitted when 0.
    /// </summary>
    private int _kill_num = (int)0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }
  
    /// <summary>
    /// Optional counter under field 8; it is omitted when 0.
    /// </summary>
    private int _dead_num = (int)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }
  
    /// <summary>
    /// Optional counter under field 9; it is omitted when 0.
    /// </summary>
    private int _assist_num = (int)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"assist_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int assist_num
    {
      get { return _assist_num; }
      set { _assist_num = value; }
    }
  
    /// <summary>
    /// Optional counter under field 10; it is omitted when 0.
    /// </summary>
    private int _combo_kill = (int)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"combo_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int combo_kill
    {
      get { return _combo_kill; }
      set { _combo_kill = value; }
    }
  
    /// <summary>
    /// Optional counter under field 11; it is omitted when 0.
    /// </summary>
    private int _acc_kill = (int)0;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"acc_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int acc_kill
    {
      get { return _acc_kill; }
      set { _acc_kill = value; }
    }
  
    /// <summary>
    /// Optional counter under field 12; it is omitted when 0.
    /// </summary>
    private int _acc_dead = (int)0;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"acc_dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int acc_dead
    {
      get { return _acc_dead; }
      set { _acc_dead = value; }
    }
    /// <summary>
    /// Repeated ChanllengeCounter under field 22. It is appended on read and never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeCounter> _counter = new global::System.Collections.Generic.List<ChanllengeCounter>();
    [global::ProtoBuf.ProtoMember(22, Name=@"counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChanllengeCounter> counter
    {
      get { return _counter; }
    }
  
    /// <summary>
    /// Optional nested Opponent under field 16, with a two-byte key. It is left null when absent,
    /// so readers must check for null.
    /// </summary>
    private Opponent _basic = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
    public Opponent basic
    {
      get { return _basic; }
      set { _basic = value; }
    }
  
    /// <summary>
    /// Optional nested DetailInfo under field 17. It is skipped while null and null when not sent.
    /// </summary>
    private DetailInfo _detail = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
    public DetailInfo detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
  
    /// <summary>
    /// Optional int under field 18, and index follows under 19. Both are omitted when 0, so 0 is
    /// also what a reader sees when either is absent.
    /// </summary>
    private int _team = (int)0;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int team
    {
      get { return _team; }
      set { _team = value; }
    }
  
    private int _index = (int)0;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
  #region Messages
  
  /// <summary>
  /// Keeps rid under field 1 and the seven counters under fields 6 to 12, exactly as
  /// ChanllengeObject numbers them, and has no members for fields 2 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChanllengeObjectScore")]
  public class ChanllengeObjectScore : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Required, so it is written even when 0.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Optional, omitted when 0. For example, a score of 300 encodes as key 0x30 followed by the
    /// varint AC 02.
    /// </summary>
    private int _score = (int)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _kill_num = (int)0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _dead_num = (int)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _assist_num = (int)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"assist_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int assist_num
    {
      get { return _assist_num; }
      set { _assist_num = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _combo_kill = (int)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"combo_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int combo_kill
    {
      get { return _combo_kill; }
      set { _combo_kill = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _acc_kill = (int)0;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"acc_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int acc_kill
    {
      get { return _acc_kill; }
      set { _acc_kill = value; }
    }
  
    /// <summary>
    /// Optional counter; it is omitted when 0.
    /// </summary>
    private int _acc_dead = (int)0;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"acc_dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int acc_dead
    {
      get { return _acc_dead; }
      set { _acc_dead = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
  #region Messages
  
  /// <summary>
  /// Has a single optional flag. With need_detail false, nothing is written and the message is zero
  /// bytes long; with true, it is the two bytes 08 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeWarInfo")]
  public class CSChanllengeWarInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Omitted when false, so a receiver reads false both for an explicit false and for a missing
    /// field.
    /// </summary>
    private bool _need_detail = false;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"need_detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool need_detail
    {
      get { return _need_detail; }
      set { _need_detail = value; }
    }
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
  #region Messages
  
  /// <summary>
  /// Combines a list of ChanllengeObject, two optional ints and a list of PVEMonster. Either list
  /// may be empty, and each reads back as a non-null list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeWarInfo")]
  public class SCChanllengeWarInfo : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Repeated ChanllengeObject under field 1; elements are appended as they are decoded.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeObject> _objects = new global::System.Collections.Generic.List<ChanllengeObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChanllengeObject> objects
    {
      get { return _objects; }
    }
  
    /// <summary>
    /// Optional int, omitted when 0, so a reader cannot tell an unset end_time from 0.
    /// </summary>
    private int _end_time = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
  
    /// <summary>
    /// Optional int under field 3; it is omitted when 0.
    /// </summary>
    private int _relive_times = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int relive_times
    {
      get { return _relive_times; }
      set { _relive_times = value; }
    }
  
    /// <summary>
    /// Repeated PVEMonster under field 4; an empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PVEMonster> _monsters = new global::System.Collections.Generic.List<PVEMonster>();
    [global::ProtoBuf.ProtoMember(4, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PVEMonster> monsters
    {
      get { return _monsters; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
	#region Messages
  
  /// <summary>
  /// Fields 1 to 5 are required and always written; fields 6 to 8 are optional and skipped at 0.
  /// The same message therefore always carries the target, the attribute and value kinds, and both
  /// values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrChangedInfo")]
  public class AttrChangedInfo : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Required long; a negative value encodes in ten bytes under TwosComplement.
    /// </summary>
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
      get { return _targetRid; }
      set { _targetRid = value; }
    }
  
    /// <summary>
    /// Required int, written even when 0.
    /// </summary>
    private int _attrType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attrType
    {
      get { return _attrType; }
      set { _attrType = value; }
    }
  
    /// <summary>
    /// Required int, written even when 0.
    /// </summary>
    private int _valueType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"valueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int valueType
    {
      get { return _valueType; }
      set { _valueType = value; }
    }
  
    /// <summary>
    /// Required double, always present on the wire.
    /// </summary>
    private double _valueChanged;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"valueChanged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double valueChanged
    {
      get { return _valueChanged; }
      set { _valueChanged = value; }
    }
  
    /// <summary>
    /// Required double, always present on the wire.
    /// </summary>
    private double _curValue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"curValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double curValue
    {
      get { return _curValue; }
      set { _curValue = value; }
    }
  
    /// <summary>
    /// Optional double with default 0, unlike DamageInfo.curHP, which is a required long. Code that
    /// copies between the two has to convert the type and cannot rely on this field being present.
    /// </summary>
    private double _curHP = 0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
    public double curHP
    {
      get { return _curHP; }
      set { _curHP = value; }
    }
  
    /// <summary>
    /// Optional int; it is omitted when 0.
    /// </summary>
    private int _relive = 0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
      get { return _relive; }
      set { _relive = value; }
    }
  
    /// <summary>
    /// Optional int; it is omitted when 0.
    /// </summary>
    private int _targetType = 0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  #region Messages
  
  /// <summary>
  /// Per-target entry used in the damages lists. Fields 1 to 3 are always written, and the optional
  /// fields 4 to 10 are written only when they differ from their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DamageInfo")]
  public class DamageInfo : global::ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Required long target id, always written.
    /// </summary>
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
      get { return _targetRid; }
      set { _targetRid = value; }
    }
  
    /// <summary>
    /// Required, and TwosComplement means sign decides the size: 50 takes one byte after the key,
    /// while -50 takes ten.
    /// </summary>
    private long _hpChanged;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hpChanged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hpChanged
    {
      get { return _hpChanged; }
      set { _hpChanged = value; }
    }
  
    /// <summary>
    /// Required long, written even when 0.
    /// </summary>
    private long _curHP;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curHP
    {
      get { return _curHP; }
      set { _curHP = value; }
    }
  
    /// <summary>
    /// Optional flag, sent only when true, as key 0x20 followed by 0x01.
    /// </summary>
    private bool _isCrit = false;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isCrit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCrit
    {
      get { return _isCrit; }
      set { _isCrit = value; }
    }
  
    /// <summary>
    /// Optional flag; false is left off the wire.
    /// </summary>
    private bool _isCollapse = false;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isCollapse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCollapse
    {
      get { return _isCollapse; }
      set { _isCollapse = value; }
    }
  
    /// <summary>
    /// Optional flag; false is left off the wire.
    /// </summary>
    private bool _isAddBlood = false;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isAddBlood", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAddBlood
    {
      get { return _isAddBlood; }
      set { _isAddBlood = value; }
    }
  
    /// <summary>
    /// Optional flag; false is left off the wire.
    /// </summary>
    private bool _isParry = false;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isParry", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isParry
    {
      get { return _isParry; }
      set { _isParry = value; }
    }
  
    /// <summary>
    /// This is an int, not a bool, despite sharing the is-prefix with the flags above. It is
    /// omitted when 0, and any nonzero value, including a negative one, is sent as written.
    /// </summary>
    private int _isImmune = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isImmune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int isImmune
    {
      get { return _isImmune; }
      set { _isImmune = value; }
    }
  
    /// <summary>
    /// Optional int; it is omitted when 0.
    /// </summary>
    private int _relive = (int)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
      get { return _relive; }
      set { _relive = value; }
    }
  
    /// <summary>
    /// Optional int under field 10; it is omitted when 0.
    /// </summary>
    private int _targetType = (int)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
  
    /// <summary>
    /// Stores unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}
