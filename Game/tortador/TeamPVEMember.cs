/*
 * Describes one team member with avatar, fight, hufu, level, status and jtime as ints, a long rid,
 * and name and zname as strings. Tags 1 to 8 follow alphabetical order of name, while jtime sits
 * at tag 9 outside that order.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamPVEMember")]
  public class TeamPVEMember : global::ProtoBuf.IExtensible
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
    private int _hufu;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hufu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hufu
    {
      get { return _hufu; }
      set { _hufu = value; }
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
    /// rid is a long, as in the world and snatch types, so it keeps values beyond the int range.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// status is a plain int with no enum attached, so any 32-bit value decodes, and 0 is also what
    /// a missing tag 7 yields.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// name and zname start as "", so absent tags 5 and 8 decode to empty strings rather than null.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    /// <summary>
    /// jtime is a signed 32-bit varint: its largest value, 2147483647, takes five bytes, and a
    /// negative value takes ten.
    /// </summary>
    private int _jtime;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"jtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jtime
    {
      get { return _jtime; }
      set { _jtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
