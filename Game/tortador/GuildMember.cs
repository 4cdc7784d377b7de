/*
 * Describes one member as an eleven-field protobuf message of ints, two longs and a name string,
 * tagged 1 to 11. Unlike GuildPreviewMember, it carries contribute, logout_time, millgold and
 * wingold but no power. Its tags also differ, so the two types cannot be decoded as one another.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMember")]
  public class GuildMember : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// contribute is a 32-bit int, so it holds at most 2147483647. Negative values are accepted and
    /// cost ten bytes as a varint.
    /// </summary>
    private int _contribute;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int contribute
    {
      get { return _contribute; }
      set { _contribute = value; }
    }
    private int _fight;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// job is a plain int. No set of valid values is enforced here.
    /// </summary>
    private int _job;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// logout_time is a long stored at tag 6 with key byte 0x30. The other time fields in this
    /// namespace are ints.
    /// </summary>
    private long _logout_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long logout_time
    {
      get { return _logout_time; }
      set { _logout_time = value; }
    }
    /// <summary>
    /// millgold and wingold are separate ints under tags 7 and 11. Nothing links them to each other
    /// or to contribute.
    /// </summary>
    private int _millgold;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"millgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int millgold
    {
      get { return _millgold; }
      set { _millgold = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// rid at tag 9 is a 64-bit varint with key byte 0x48, which is (9 &lt;&lt; 3) | 0.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    /// <summary>
    /// wingold is the highest tag, 11, and still fits in a one-byte key.
    /// </summary>
    private int _wingold;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wingold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingold
    {
      get { return _wingold; }
      set { _wingold = value; }
    }
    /// <summary>
    /// Unknown tags read for this member are preserved here so they can be re-encoded.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
