/*
 * Holds one ranking row as a protobuf-net message of sixteen fields: fourteen int or long varints
 * and two strings, name on tag 8 and zname on tag 16. Every field is optional, so a reader gets
 * zero for absent numbers and an empty string for absent strings. Unknown fields are kept in the
 * extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankInfo")]
  public class RankInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing field has two leading underscores and the property _1v1_level has one; the wire
    /// name matches the property.
    /// </summary>
    private int __1v1_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"_1v1_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int _1v1_level
    {
      get { return __1v1_level; }
      set { __1v1_level = value; }
    }
    /// <summary>
    /// Declared int, unlike the ushort MysticInfo.avatar, so values above 65535 fit here but not
    /// there.
    /// </summary>
    private int _avatar;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _charm;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int charm
    {
      get { return _charm; }
      set { _charm = value; }
    }
    private int _difficul;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficul
    {
      get { return _difficul; }
      set { _difficul = value; }
    }
    /// <summary>
    /// Stored as given, not derived from level or any other field here.
    /// </summary>
    private int _fight;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _layer;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int layer
    {
      get { return _layer; }
      set { _layer = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Initialized, so it is never null unless a caller assigns null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _pattern;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pattern
    {
      get { return _pattern; }
      set { _pattern = value; }
    }
    private int _point;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int point
    {
      get { return _point; }
      set { _point = value; }
    }
    /// <summary>
    /// Holds whatever position the producer stored; the class does not sort entries or recompute
    /// rank from point.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// A long varint, while the other numeric fields here are int.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// A plain int with no unit fixed by this class. Negative values cost ten bytes because
    /// TwosComplement does not zigzag-encode.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    /// <summary>
    /// Tag 15 is the last tag whose key fits in one byte: (15&lt;&lt;3)|0 = 120.
    /// </summary>
    private int _zid;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// Tag 16 needs a two-byte key: (16&lt;&lt;3)|2 = 130, which encodes as 82 01.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
