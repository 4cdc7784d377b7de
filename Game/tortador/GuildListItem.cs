/*
 * Describes one list row as an eight-field protobuf message holding values for the guild and for
 * its leader. Tags 7 and 8 come after the others. Any new field needs an unused tag so that older
 * readers can skip it.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildListItem")]
  public class GuildListItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// id is read from tag 1 as a varint. Zero is omitted on write.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// leader_avatar, leader_name and leader_level are plain fields on this row, not a nested
    /// message. Each one can therefore be absent independently of the others.
    /// </summary>
    private int _leader_avatar;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader_avatar
    {
      get { return _leader_avatar; }
      set { _leader_avatar = value; }
    }
    private string _leader_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leader_name
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// member_num is an unchecked int. A zero, which is also what a missing field reads as, and
    /// negative counts both decode without error.
    /// </summary>
    private int _member_num;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// leader is a long at tag 7, while leader_avatar and leader_level are ints. Assigning leader
    /// to an int would truncate values above 2147483647.
    /// </summary>
    private long _leader;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    /// <summary>
    /// The key byte for leader_level is 0x40, which is (8 &lt;&lt; 3) | 0.
    /// </summary>
    private int _leader_level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader_level
    {
      get { return _leader_level; }
      set { _leader_level = value; }
    }
    /// <summary>
    /// Unknown fields are buffered here and written back with the message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
