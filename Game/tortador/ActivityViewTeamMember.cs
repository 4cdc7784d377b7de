/*
 * Serializes one team member's display data with protobuf-net: ids, levels and flags as varints,
 * names as strings, and FabaosInfo, detailHorse and PetsInfo as nested messages. Field numbers run
 * in alphabetical order of the member names. Existing numbers must never be renumbered when a
 * member is added, or older data will be read into the wrong members. Zero ints, false bools and
 * null nested objects are not written. String members start as "", so an absent string field reads
 * as empty.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityViewTeamMember")]
  public class ActivityViewTeamMember : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field numbers 1 to 15 need a one-byte tag, so avatar is written as 0x08 followed by its
    /// varint.
    /// </summary>
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _avatar_pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar_pos
    {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }
    /// <summary>
    /// This is null unless field 3 arrives. If field 3 appears twice in one stream, protobuf merges
    /// both parts into the same object.
    /// </summary>
    private FabaosInfo _fabao;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fabao", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FabaosInfo fabao
    {
      get { return _fabao; }
      set { _fabao = value; }
    }
    private int _fuwen_suit;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_suit
    {
      get { return _fuwen_suit; }
      set { _fuwen_suit = value; }
    }
    private int _gid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// An empty string is still written as tag 50 with length 0, because only a null string is
    /// skipped.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// The horse member is null unless field 7 is present.
    /// </summary>
    private detailHorse _horse;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"horse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public detailHorse horse
    {
      get { return _horse; }
      set { _horse = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// The pet member is null unless field 10 is present. The scalar pet_id, pet_level, pet_name
    /// and pet_starlevel fields are serialized independently of it.
    /// </summary>
    private PetsInfo _pet;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PetsInfo pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private int _pet_level;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pet_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_level
    {
      get { return _pet_level; }
      set { _pet_level = value; }
    }
    /// <summary>
    /// An absent field 13 leaves the "" initializer in place, so pet_name is never null after a
    /// read unless a caller sets it to null.
    /// </summary>
    private string _pet_name = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pet_name
    {
      get { return _pet_name; }
      set { _pet_name = value; }
    }
    private int _pet_starlevel;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pet_starlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_starlevel
    {
      get { return _pet_starlevel; }
      set { _pet_starlevel = value; }
    }
    /// <summary>
    /// A long rid is a varint: an id below 2^35 fits in five bytes, and a negative id takes ten.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// From field 16 onward the tag needs two bytes, because 16 &lt;&lt; 3 = 128 no longer fits in
    /// seven bits.
    /// </summary>
    private int _title;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }
    private int _title_hide;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _weapon;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    private int _weapon_avatar;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon_avatar
    {
      get { return _weapon_avatar; }
      set { _weapon_avatar = value; }
    }
    private int _wing_adv;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }
    private int _wing_curr_lev;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"wing_curr_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_curr_lev
    {
      get { return _wing_curr_lev; }
      set { _wing_curr_lev = value; }
    }
    /// <summary>
    /// This is written as a varint 1 when true and left out when false.
    /// </summary>
    private bool _wing_hide;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    private int _wing_lev;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }
    /// <summary>
    /// A negative zid, like any negative int in this message, is sign-extended and takes ten bytes.
    /// </summary>
    private int _zid;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// Field 26 closes the numbering, so a new member should take number 27 or higher.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
