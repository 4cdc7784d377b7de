/*
 * Describes one result as a nine-field protobuf message mixing 32-bit ints, two 64-bit longs and a
 * name string. GuildPworldRecord holds a list of these in its records field, so each record
 * travels as a submessage inside that list.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMapRecord")]
  public class GuildMapRecord : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// damage and damage64 are independent fields under tags 2 and 3. Nothing here keeps them
    /// equal, so code that reads one does not see an update made only to the other.
    /// </summary>
    private int _damage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    /// <summary>
    /// As a long varint, a damage64 of 5000000000 fits where the int damage field cannot, because
    /// that value exceeds 2147483647.
    /// </summary>
    private long _damage64;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long damage64
    {
      get { return _damage64; }
      set { _damage64 = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// rid at tag 6 is a 64-bit varint with key byte 0x30.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// schedule and times are plain ints with no bounds. Zero is never written and reads back the
    /// same as an absent field.
    /// </summary>
    private int _schedule;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int schedule
    {
      get { return _schedule; }
      set { _schedule = value; }
    }
    private int _times;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    /// <summary>
    /// Unknown fields found on decode are kept here and emitted again on encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
