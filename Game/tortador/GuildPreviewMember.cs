/*
 * Describes a member summary as an eight-field protobuf message tagged 1 to 8. It shares several
 * field names with GuildMember but uses different tags, so each type must be decoded with its own
 * contract.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPreviewMember")]
  public class GuildPreviewMember : global::ProtoBuf.IExtensible
  {
    private int _fight;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// job is a plain int at tag 2, whereas GuildMember keeps job at tag 4.
    /// </summary>
    private int _job;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// power at tag 5 sits beside fight at tag 1. Both are independent ints, and neither is derived
    /// from the other here.
    /// </summary>
    private int _power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// rid is a long at tag 6 here but at tag 9 in GuildMember. Copying between the two types must
    /// therefore go through properties, not raw bytes.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    /// <summary>
    /// avatar comes last here, at tag 8 after vip, with key byte 0x40. GuildMember puts avatar at
    /// tag 1.
    /// </summary>
    private int _avatar;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Unknown fields met on decode are kept here and written back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
