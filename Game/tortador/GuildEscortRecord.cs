/*
 * Records one escort entry as an eleven-field protobuf message. It holds display values, values
 * prefixed with opp, a repeated list of CSItem submessages and a time. Every scalar is optional
 * and tagged 1 to 11. items is the only repeated field, so a record with no items still decodes to
 * an empty list rather than null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEscortRecord")]
  public class GuildEscortRecord : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// extraShowID is a plain int, like textID. Zero is never written, so a sender cannot tell zero
    /// apart from leaving the field unset.
    /// </summary>
    private int _extraShowID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"extraShowID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extraShowID
    {
      get { return _extraShowID; }
      set { _extraShowID = value; }
    }
    /// <summary>
    /// guildName starts empty, so a record decoded without tag 3 yields an empty string, not null.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// items is readonly and has only a getter. protobuf-net appends decoded CSItem entries to this
    /// list, so deserializing into an instance that already holds items keeps the old entries as
    /// well.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items
    {
      get { return _items; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// oppFight, oppName and oppVip are stored independently of the unprefixed fields. Nothing here
    /// ties them to avatar, level or name.
    /// </summary>
    private int _oppFight;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"oppFight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oppFight
    {
      get { return _oppFight; }
      set { _oppFight = value; }
    }
    private string _oppName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"oppName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string oppName
    {
      get { return _oppName; }
      set { _oppName = value; }
    }
    private int _oppVip;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"oppVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int oppVip
    {
      get { return _oppVip; }
      set { _oppVip = value; }
    }
    /// <summary>
    /// The key byte for textID is 0x50, which is (10 &lt;&lt; 3) | 0. Tags 1 to 15 each fit in a
    /// one-byte key, so every field in this record has a single-byte key.
    /// </summary>
    private int _textID;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"textID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int textID
    {
      get { return _textID; }
      set { _textID = value; }
    }
    /// <summary>
    /// time is a 32-bit int, while GuildMember.logout_time is a long. Copying a value from one to
    /// the other needs a range check above 2147483647.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Unknown tags seen on decode are kept here, so re-encoding this record does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
