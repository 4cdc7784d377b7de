/*
 * Describes a room with avatar, fight, level, member_num, reward_times, status and zid as ints,
 * leader and rid as longs, and name and zname as strings, tagged 1 to 11 in alphabetical order.
 * Every field is optional, so zero numbers are indistinguishable from missing ones once decoded,
 * and missing strings come back as "".
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TWorldRoom")]
  public class TWorldRoom : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _fight;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// leader has the same long type as TWorldRoomMember.rid, but nothing here checks that leader
    /// matches any member.
    /// </summary>
    private long _leader;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// member_num is a count sent on its own; this message holds no member list to check it
    /// against.
    /// </summary>
    private int _member_num;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }
    /// <summary>
    /// name and zname start as "", so a room decoded without tag 6 or 11 gives empty strings, not
    /// null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _reward_times;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_times
    {
      get { return _reward_times; }
      set { _reward_times = value; }
    }
    private long _rid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// status is a plain int with no enum attached, so any 32-bit value decodes without error.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// zid and zname use tags 10 and 11 here and the same tags in TWorldRoomMember.
    /// </summary>
    private int _zid;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
