/*
 * Declares protobuf-net contracts for records named chapter, map, Condition, ResBuff and its area,
 * particle and trigger sub-records, and ResPetShuxing. It also declares three list wrappers
 * (ResChapterList, ResMapList, ResBuffList), each holding one repeated member 1 of rows. Every int
 * property reads and writes the m_value member of a private EvalueInit created with the instance,
 * while strings sit in plain fields. The two List<int> properties return their raw list while it
 * is empty and switch to a list held by an EvalueListInt once values are present. Each contract
 * keeps unrecognised fields in an extension object so they survive a read-and-write round trip.
 */
namespace zenrelin
{
  /// <summary>
  /// ProtoContract Name gives the message name used for schema output, but binary data is matched
  /// only by the member numbers below, so those numbers must not be changed or reused once data has
  /// been written with them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="chapter")]
  public class chapter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this public parameterless constructor to create an instance before
    /// filling it. Field initializers run before the constructor body, so every EvalueInit wrapper
    /// and list already exists when the first setter or getter is called.
    /// </summary>
    public chapter() {}
    
    /// <summary>
    /// The ID value lives inside an EvalueInit rather than a raw int field. The wrapper is created
    /// here so the getter and setter below never dereference null, even on an object that was never
    /// deserialized.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it holds 0. TwosComplement writes
    /// a plain varint, so 1 takes one byte while -1 takes ten, because negatives are sign-extended
    /// to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// String members have no wrapper and start out null until deserialization or a caller sets
    /// them. DataFormat.Default writes them as length-prefixed UTF-8.
    /// </summary>
    private string _chapterName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="chapterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chapterName
    {
      get { return _chapterName; }
      set { _chapterName = value; }
    }
    private string _UI;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="UI", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UI
    {
      get { return _UI; }
      set { _UI = value; }
    }
    /// <summary>
    /// mapnumber, level and level1 follow the same EvalueInit pattern as ID, each with its own
    /// wrapper instance, so setting one never touches another.
    /// </summary>
    private EvalueInit _mapnumber = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="mapnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapnumber
    {
      get { return _mapnumber.m_value; }
      set { _mapnumber.m_value = value; }
    }
    private EvalueInit _level = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private EvalueInit _level1 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="level1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level1
    {
      get { return _level1.m_value; }
      set { _level1.m_value = value; }
    }
    private string _information;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="information", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string information
    {
      get { return _information; }
      set { _information = value; }
    }
    /// <summary>
    /// The reward list is readonly and has no setter, so protobuf-net adds each decoded Reward to
    /// this same instance. The property is never null, and an empty list writes nothing for member
    /// 8.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Reward> _reward = new global::System.Collections.Generic.List<Reward>();
    [global::ProtoBuf.ProtoMember(8, Name="reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward> reward
    {
      get { return _reward; }
    }
    /// <summary>
    /// extensionObject stays null until protobuf-net or a caller asks for it with createIfMissing
    /// true. Fields whose numbers are not declared in this class are stored there and written back
    /// out, so re-saving does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it does not appear on the public surface of
    /// chapter. Extensible.GetExtensionObject takes the field by ref so that it can create and
    /// store the object on first need.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A serialized chapter table is one ResChapterList whose member 1 repeats once per chapter. The
  /// rows come back in the order they were written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResChapterList")]
  public class ResChapterList : global::ProtoBuf.IExtensible
  {
    public ResChapterList() {}
    
    /// <summary>
    /// The list has no setter, so deserializing into an existing ResChapterList appends the decoded
    /// chapters to whatever it already holds rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<chapter> _list = new global::System.Collections.Generic.List<chapter>();
    [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<chapter> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Condition is the element type of map.condition. Each Condition is a separate message nested
  /// inside its map's member 11.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Condition")]
  public class Condition : global::ProtoBuf.IExtensible
  {
    public Condition() {}
    
    /// <summary>
    /// ID at member 1 and id at member 4 are two distinct properties, because C# names are
    /// case-sensitive. Swapping their numbers would misread existing data.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _information;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="information", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string information
    {
      get { return _information; }
      set { _information = value; }
    }
    /// <summary>
    /// The member is named value, so inside its setter the bare word value is the setter's implicit
    /// parameter, not the property; _value = value therefore stores the incoming string.
    /// </summary>
    private string _value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// id has its own EvalueInit, separate from _ID, so the two integers can differ freely.
    /// </summary>
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A map row carries its parent chapter as an int, numeric settings, display strings and a
  /// repeated list of Condition messages. The list and the scalar members are decoded
  /// independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="map")]
  public class map : global::ProtoBuf.IExtensible
  {
    public map() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// This property has the same name as the chapter class but holds only an int, not a reference
    /// to a chapter object.
    /// </summary>
    private EvalueInit _chapter = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapter
    {
      get { return _chapter.m_value; }
      set { _chapter.m_value = value; }
    }
    private EvalueInit _stage = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stage
    {
      get { return _stage.m_value; }
      set { _stage.m_value = value; }
    }
    private EvalueInit _difficult = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficult
    {
      get { return _difficult.m_value; }
      set { _difficult.m_value = value; }
    }
    private EvalueInit _time = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time.m_value; }
      set { _time.m_value = value; }
    }
    private EvalueInit _monsterlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="monsterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterlevel
    {
      get { return _monsterlevel.m_value; }
      set { _monsterlevel.m_value = value; }
    }
    private EvalueInit _CP = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CP
    {
      get { return _CP.m_value; }
      set { _CP.m_value = value; }
    }
    private EvalueInit _consume = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int consume
    {
      get { return _consume.m_value; }
      set { _consume.m_value = value; }
    }
    private string _icon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// The condition list is readonly and has no setter, so decoded Condition entries are appended
    /// to it in wire order. A map with no conditions keeps an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Condition> _condition = new global::System.Collections.Generic.List<Condition>();
    [global::ProtoBuf.ProtoMember(11, Name="condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Condition> condition
    {
      get { return _condition; }
    }
  
    /// <summary>
    /// Member numbers resume at 12 after the repeated list. Declaration order here does not affect
    /// the wire layout; only the numbers do.
    /// </summary>
    private string _mapinformation;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="mapinformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mapinformation
    {
      get { return _mapinformation; }
      set { _mapinformation = value; }
    }
    private EvalueInit _valueDrop = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="valueDrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int valueDrop
    {
      get { return _valueDrop.m_value; }
      set { _valueDrop.m_value = value; }
    }
    private string _mapname;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="mapname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mapname
    {
      get { return _mapname; }
      set { _mapname = value; }
    }
    private EvalueInit _timelimit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timelimit
    {
      get { return _timelimit.m_value; }
      set { _timelimit.m_value = value; }
    }
    private EvalueInit _leveltype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="leveltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leveltype
    {
      get { return _leveltype.m_value; }
      set { _leveltype.m_value = value; }
    }
    private string _bossicon;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="bossicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bossicon
    {
      get { return _bossicon; }
      set { _bossicon = value; }
    }
    private EvalueInit _delaytype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name="delaytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int delaytype
    {
      get { return _delaytype.m_value; }
      set { _delaytype.m_value = value; }
    }
    private EvalueInit _maplevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name="maplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maplevel
    {
      get { return _maplevel.m_value; }
      set { _maplevel.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResMapList")]
  public class ResMapList : global::ProtoBuf.IExtensible
  {
    public ResMapList() {}
    
    /// <summary>
    /// ResMapList works like ResChapterList: member 1 repeats once per map, and decoding into an
    /// existing instance appends to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<map> _list = new global::System.Collections.Generic.List<map>();
    [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<map> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ResBuffArea is embedded in ResBuff as member 11 and holds two ints plus a repeated int list
  /// whose getter chooses between two backing lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuffArea")]
  public class ResBuffArea : global::ProtoBuf.IExtensible
  {
    public ResBuffArea() {}
    
    private EvalueInit _centerType = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="centerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int centerType
    {
      get { return _centerType.m_value; }
      set { _centerType.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// _attr is the list protobuf-net fills while decoding. Because it is readonly, it is the same
    /// instance for the whole life of the object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _attr = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// _attrEvalue starts as an empty EvalueListInt. It is replaced by one constructed from _attr
    /// the first time the getter sees values in _attr while the wrapper's list is empty.
    /// </summary>
    private EvalueListInt _attrEvalue = new EvalueListInt();
    /// <summary>
    /// Without IsPacked, each value is written as its own member-3 field. For example, three small
    /// values cost three one-byte tags (field 3, varint, gives tag byte 24) plus three varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> attr
    {
      get 
      { 
        // While _attr is empty, the getter returns _attr itself. protobuf-net reads this
        // getter-only list and adds to it, so decoded values go straight into _attr.
        if (_attr.Count == 0)
        {
            return _attr;
        }
        // Once _attr has values, the wrapper is rebuilt only while its own list is empty. After
        // decoding 4 and 7, the first read sees _attr.Count 2 and m_value.Count 0, builds the
        // wrapper from _attr and returns its m_value. Later reads see a non-empty m_value and skip
        // the rebuild.
        if (_attrEvalue.m_value.Count == 0)
        {
            _attrEvalue = new EvalueListInt(_attr);
        }
        // Serialization also reads through this getter, so once the wrapper exists, the values
        // written for member 3 are those in the wrapper's m_value.
        return _attrEvalue.m_value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ResBuffParticle is the element type of ResBuff.fx. It pairs a name and a boneName string with
  /// four int settings, each in its own EvalueInit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuffParticle")]
  public class ResBuffParticle : global::ProtoBuf.IExtensible
  {
    public ResBuffParticle() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _target = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target
    {
      get { return _target.m_value; }
      set { _target.m_value = value; }
    }
    /// <summary>
    /// startTime and endTime are independent members. Nothing here checks that one is less than the
    /// other, so any ordering rule belongs to the code that reads them.
    /// </summary>
    private EvalueInit _startTime = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startTime
    {
      get { return _startTime.m_value; }
      set { _startTime.m_value = value; }
    }
    private EvalueInit _endTime = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime.m_value; }
      set { _endTime.m_value = value; }
    }
    private EvalueInit _pos = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos.m_value; }
      set { _pos.m_value = value; }
    }
    private string _boneName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="boneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string boneName
    {
      get { return _boneName; }
      set { _boneName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ResBuffCondition is the element type of ResBuff.effectcondition and carries two ints, Type and
  /// Sec, at members 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuffCondition")]
  public class ResBuffCondition : global::ProtoBuf.IExtensible
  {
    public ResBuffCondition() {}
    
    private EvalueInit _Type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type.m_value; }
      set { _Type.m_value = value; }
    }
    private EvalueInit _Sec = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Sec
    {
      get { return _Sec.m_value; }
      set { _Sec.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ResBuff is the largest record here: scalar timing and effect settings, one nested ResBuffArea,
  /// a repeated int list, and repeated condition and particle sub-messages. Each of these is
  /// decoded into its own member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuff")]
  public class ResBuff : global::ProtoBuf.IExtensible
  {
    public ResBuff() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _remark;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string remark
    {
      get { return _remark; }
      set { _remark = value; }
    }
    private string _text;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private EvalueInit _intervalTime = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="intervalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intervalTime
    {
      get { return _intervalTime.m_value; }
      set { _intervalTime.m_value = value; }
    }
    private EvalueInit _delayTime = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int delayTime
    {
      get { return _delayTime.m_value; }
      set { _delayTime.m_value = value; }
    }
    private EvalueInit _duration = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int duration
    {
      get { return _duration.m_value; }
      set { _duration.m_value = value; }
    }
    private EvalueInit _effecttype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="effecttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effecttype
    {
      get { return _effecttype.m_value; }
      set { _effecttype.m_value = value; }
    }
    private EvalueInit _effecttarget = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="effecttarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effecttarget
    {
      get { return _effecttarget.m_value; }
      set { _effecttarget.m_value = value; }
    }
    private EvalueInit _effectStartTime = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="effectStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectStartTime
    {
      get { return _effectStartTime.m_value; }
      set { _effectStartTime.m_value = value; }
    }
    /// <summary>
    /// Unlike the int members, area starts null and stays null until deserialization or a caller
    /// assigns it, so code that reads area.type must handle a buff with no area set.
    /// </summary>
    private ResBuffArea _area = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResBuffArea area
    {
      get { return _area; }
      set { _area = value; }
    }
    private EvalueInit _effectid = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="effectid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectid
    {
      get { return _effectid.m_value; }
      set { _effectid.m_value = value; }
    }
    private EvalueInit _effectvalueType = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="effectvalueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectvalueType
    {
      get { return _effectvalueType.m_value; }
      set { _effectvalueType.m_value = value; }
    }
    /// <summary>
    /// effectmiscValue0 and effectmiscValue1 are fixed single values at members 14 and 15. Any
    /// further values go in the list at member 16.
    /// </summary>
    private EvalueInit _effectmiscValue0 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="effectmiscValue0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectmiscValue0
    {
      get { return _effectmiscValue0.m_value; }
      set { _effectmiscValue0.m_value = value; }
    }
    private EvalueInit _effectmiscValue1 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="effectmiscValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectmiscValue1
    {
      get { return _effectmiscValue1.m_value; }
      set { _effectmiscValue1.m_value = value; }
    }
    /// <summary>
    /// _effectmiscOtherValue is the raw list protobuf-net appends to. Like _attr, it is readonly
    /// and keeps one instance for the object's life.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _effectmiscOtherValue = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// This wrapper follows the same switch as _attrEvalue in ResBuffArea, with its own instance,
    /// so reading one list never rebuilds the other.
    /// </summary>
    private EvalueListInt _effectmiscOtherValueEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(16, Name="effectmiscOtherValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> effectmiscOtherValue
    {
      get 
      { 
        // An empty raw list is handed out directly so that decoding can add into it. A buff with
        // no member-16 values reads back as that same empty list.
        if (_effectmiscOtherValue.Count == 0)
        {
            return _effectmiscOtherValue;
        }
        // With raw values such as [2, 3, 9], the first read finds the wrapper's Count at 0 and
        // constructs it from the raw list. Later reads return the wrapper's m_value until its
        // Count drops to 0 again.
        if (_effectmiscOtherValueEvalue.m_value.Count == 0)
        {
            _effectmiscOtherValueEvalue = new EvalueListInt(_effectmiscOtherValue);
        }
        return _effectmiscOtherValueEvalue.m_value;
      }
    }
    private EvalueInit _validDuration = new EvalueInit();
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="validDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int validDuration
    {
      get { return _validDuration.m_value; }
      set { _validDuration.m_value = value; }
    }
    private EvalueInit _damagetype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name="damagetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damagetype
    {
      get { return _damagetype.m_value; }
      set { _damagetype.m_value = value; }
    }
    private EvalueInit _growUpType = new EvalueInit();
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name="growUpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int growUpType
    {
      get { return _growUpType.m_value; }
      set { _growUpType.m_value = value; }
    }
    /// <summary>
    /// effectcondition is readonly and has no setter, so each decoded ResBuffCondition is appended
    /// in wire order, and an empty list writes nothing for member 20.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResBuffCondition> _effectcondition = new global::System.Collections.Generic.List<ResBuffCondition>();
    [global::ProtoBuf.ProtoMember(20, Name="effectcondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResBuffCondition> effectcondition
    {
      get { return _effectcondition; }
    }
  
    /// <summary>
    /// Numbering resumes at 21 after the repeated member 20. Declaration order here does not change
    /// the wire layout.
    /// </summary>
    private EvalueInit _effectrate = new EvalueInit();
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name="effectrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int effectrate
    {
      get { return _effectrate.m_value; }
      set { _effectrate.m_value = value; }
    }
    /// <summary>
    /// fx collects ResBuffParticle entries the same way: appended on decode, never null, and
    /// omitted from output when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResBuffParticle> _fx = new global::System.Collections.Generic.List<ResBuffParticle>();
    [global::ProtoBuf.ProtoMember(22, Name="fx", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResBuffParticle> fx
    {
      get { return _fx; }
    }
  
    private string _buffico;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name="buffico", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string buffico
    {
      get { return _buffico; }
      set { _buffico = value; }
    }
    /// <summary>
    /// isvisible is stored as an int, not a bool, so any non-zero value the data holds survives a
    /// round trip unchanged.
    /// </summary>
    private EvalueInit _isvisible = new EvalueInit();
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name="isvisible", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isvisible
    {
      get { return _isvisible.m_value; }
      set { _isvisible.m_value = value; }
    }
    private EvalueInit _weapontype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name="weapontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapontype
    {
      get { return _weapontype.m_value; }
      set { _weapontype.m_value = value; }
    }
    private EvalueInit _cooldown = new EvalueInit();
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name="cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cooldown
    {
      get { return _cooldown.m_value; }
      set { _cooldown.m_value = value; }
    }
    private EvalueInit _buffgroup = new EvalueInit();
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name="buffgroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffgroup
    {
      get { return _buffgroup.m_value; }
      set { _buffgroup.m_value = value; }
    }
    private EvalueInit _buffkind = new EvalueInit();
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name="buffkind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffkind
    {
      get { return _buffkind.m_value; }
      set { _buffkind.m_value = value; }
    }
    private EvalueInit _shapetype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name="shapetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shapetype
    {
      get { return _shapetype.m_value; }
      set { _shapetype.m_value = value; }
    }
    private EvalueInit _displayeffects = new EvalueInit();
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name="displayeffects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int displayeffects
    {
      get { return _displayeffects.m_value; }
      set { _displayeffects.m_value = value; }
    }
    private EvalueInit _superposition = new EvalueInit();
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name="superposition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int superposition
    {
      get { return _superposition.m_value; }
      set { _superposition.m_value = value; }
    }
    private EvalueInit _cleanType = new EvalueInit();
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name="cleanType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cleanType
    {
      get { return _cleanType.m_value; }
      set { _cleanType.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A serialized buff table is one ResBuffList whose member 1 repeats once per ResBuff. Decoding
  /// into an existing instance appends to this list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuffList")]
  public class ResBuffList : global::ProtoBuf.IExtensible
  {
    public ResBuffList() {}
    
    private readonly global::System.Collections.Generic.List<ResBuff> _list = new global::System.Collections.Generic.List<ResBuff>();
    [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResBuff> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ResPetShuxing holds three ints, type, num and score, each in its own EvalueInit and each
  /// always written because IsRequired is set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetShuxing")]
  public class ResPetShuxing : global::ProtoBuf.IExtensible
  {
    public ResPetShuxing() {}
    
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
