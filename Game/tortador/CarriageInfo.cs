/*
 * Describes one carriage entry with fourteen protobuf fields: ints, three longs, two strings and a
 * list of CardInfo_one messages. As in CardInfo_one, the numbers follow alphabetical name order.
 * All fields from 1 to 14 fit one-byte tags, and 15 is the last number that still has a one-byte
 * tag. Any new member must take an unused number. The strings start as empty text and the list
 * starts empty, so reading them from a fresh instance never yields null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarriageInfo")]
  public class CarriageInfo : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Nested CardInfo_one entries are written length-prefixed under tag 0x12, and each carries its
    /// own equips list. Deserialization appends into this list, which is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CardInfo_one> _cards = new global::System.Collections.Generic.List<CardInfo_one>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardInfo_one> cards
    {
      get { return _cards; }
    }
    private int _carriage_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"carriage_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int carriage_type
    {
      get { return _carriage_type; }
      set { _carriage_type = value; }
    }
    /// <summary>
    /// This is a 64-bit varint, so large values fit, but the class does not fix a unit. Like
    /// protect_time, it reads as 0 when absent.
    /// </summary>
    private long _escort_start_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"escort_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long escort_start_time
    {
      get { return _escort_start_time; }
      set { _escort_start_time = value; }
    }
    private int _fight;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _gid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// The name is used exactly as spelled; the wire uses only the number 7.
    /// </summary>
    private int _grabed_times;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"grabed_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grabed_times
    {
      get { return _grabed_times; }
      set { _grabed_times = value; }
    }
    /// <summary>
    /// Starts as an empty string, and a received value replaces it. It is written as UTF-8 bytes
    /// after tag 0x42 and a length.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private int _guild_level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_level
    {
      get { return _guild_level; }
      set { _guild_level = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Field 11 under tag 0x5A. Like guildName, it is never null unless a caller assigns null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _protect_time;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"protect_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long protect_time
    {
      get { return _protect_time; }
      set { _protect_time = value; }
    }
    /// <summary>
    /// A 64-bit varint under tag 0x68, which is (13 &lt;&lt; 3) | 0, so rid = 300 encodes as 68 AC
    /// 02.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Field 14 under tag 0x70, the highest number used in this type.
    /// </summary>
    private int _vip;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
