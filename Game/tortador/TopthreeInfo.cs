/*
 * Declares a protobuf-net message with eighteen optional fields: fourteen varint ints, two
 * strings, one bool and a long rid. Each value lives in a private backing field behind a plain
 * get/set, and the serializer reaches those properties by tag number. The tags, not the property
 * order or names, therefore fix the wire layout. Unknown tags from a peer are kept in the
 * extension object and written back out.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopthreeInfo")]
  public class TopthreeInfo : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// avatar_pos is a separate field from avatar under its own tag 2; nothing here checks that the
    /// two agree.
    /// </summary>
    private int _avatar_pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar_pos
    {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }
    private int _fuwen_suit;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_suit
    {
      get { return _fuwen_suit; }
      set { _fuwen_suit = value; }
    }
    /// <summary>
    /// guildName starts as an empty string, so a missing tag 4 leaves it as "". A reader sees null
    /// only if a caller sets it.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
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
    /// rank is taken as sent; the class puts no range on it.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// rid is the only long member. A negative value costs ten bytes under TwosComplement.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _title;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// title_hide is an int while wing_hide at tag 16 is a bool, so the two hide fields are read
    /// and compared differently.
    /// </summary>
    private int _title_hide;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _weapon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    private int _weapon_avatar;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon_avatar
    {
      get { return _weapon_avatar; }
      set { _weapon_avatar = value; }
    }
    private int _wing_curr_lev;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"wing_curr_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_curr_lev
    {
      get { return _wing_curr_lev; }
      set { _wing_curr_lev = value; }
    }
    /// <summary>
    /// Fields from tag 16 onward need a two-byte key. wing_hide at tag 16 gets key (16 &lt;&lt; 3)
    /// | 0 = 128, which as a varint is the bytes 0x80 0x01, whereas tag 15 gives 120, a single
    /// byte.
    /// </summary>
    private bool _wing_hide;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    private int _wingadv;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"wingadv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingadv
    {
      get { return _wingadv; }
      set { _wingadv = value; }
    }
    private int _winglev;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"winglev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winglev
    {
      get { return _winglev; }
      set { _winglev = value; }
    }
    /// <summary>
    /// Holds unknown fields captured during deserialization. It stays null until protobuf-net asks
    /// for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
