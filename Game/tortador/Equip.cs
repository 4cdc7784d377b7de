/*
 * Holds one equipment record as a protobuf-net message, with ten scalar fields at tags 1 to 10 and
 * a repeated WashAttr list at tag 11. Deserialization fills the properties by tag number, so
 * renumbering a ProtoMember breaks compatibility with peers even if the property name stays the
 * same. Fields missing from the payload keep their initial value of 0 or false, so a receiver
 * cannot tell an absent field from an explicit zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Equip")]
  public class Equip : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// advanced and need_save use the default bool format, which is a varint of 0 or 1 on the wire.
    /// </summary>
    private bool _advanced;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"advanced", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool advanced
    {
      get { return _advanced; }
      set { _advanced = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so non-negative values stay short while a
    /// negative value costs ten bytes.
    /// </summary>
    private int _equip_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _grade;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private bool _need_save;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"need_save", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool need_save
    {
      get { return _need_save; }
      set { _need_save = value; }
    }
    private int _pos;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _refine_exp;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"refine_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refine_exp
    {
      get { return _refine_exp; }
      set { _refine_exp = value; }
    }
    private int _refine_level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"refine_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refine_level
    {
      get { return _refine_level; }
      set { _refine_level = value; }
    }
    private int _refine_timeout;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"refine_timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refine_timeout
    {
      get { return _refine_timeout; }
      set { _refine_timeout = value; }
    }
    private int _strength_level;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"strength_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strength_level
    {
      get { return _strength_level; }
      set { _strength_level = value; }
    }
    /// <summary>
    /// The list is created once and has no setter. The deserializer adds decoded WashAttr entries
    /// to this same instance, and callers change it in place rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<WashAttr> _wash_attr = new global::System.Collections.Generic.List<WashAttr>();
    [global::ProtoBuf.ProtoMember(11, Name=@"wash_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WashAttr> wash_attr
    {
      get { return _wash_attr; }
    }
    /// <summary>
    /// Stores fields with unknown numbers read off the wire. GetExtensionObject creates this
    /// storage lazily, and only when asked with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
