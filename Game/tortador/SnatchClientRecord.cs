/*
 * Holds one snatch record for the client: a long rid, three bools (isMe, result, isRevenge), ints
 * for time, id, avatar, fight, gid, level and vip, and the strings guidName and name. Every member
 * is optional and numbered 1 to 13 in the order declared, and the wire format depends on those tag
 * numbers, not on the property names.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnatchClientRecord")]
  public class SnatchClientRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// rid is a long, so it keeps values beyond the int range and takes up to ten varint bytes;
    /// copying it into an int needs an explicit cast that can lose the high bits.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// The bools encode as varint 0 or 1 and are not written when false, so false and missing read
    /// back identically.
    /// </summary>
    private bool _isMe;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isMe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMe
    {
      get { return _isMe; }
      set { _isMe = value; }
    }
    private bool _result;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _isRevenge;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isRevenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isRevenge
    {
      get { return _isRevenge; }
      set { _isRevenge = value; }
    }
    private int _avatar;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _fight;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _gid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// guidName and name start as "", so a record decoded without tag 10 or 12 gives empty strings
    /// rather than null.
    /// </summary>
    private string _guidName = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guidName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guidName
    {
      get { return _guidName; }
      set { _guidName = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// vip is a signed int here while SnatchPlayer carries it as a uint, so copying between them
    /// needs an explicit cast.
    /// </summary>
    private int _vip;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
