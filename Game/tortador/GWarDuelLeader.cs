/*
 * Describes one leader with 14 fields: the strings zname and name, the ids zid and rid, and then
 * lev, title, avatar, wing and weapon values. zname comes first at tag 1 and name second at tag 2,
 * the reverse of GWarDuelEnterGuild's order, so copying between the two must go by property, not
 * by tag. Every field is optional: absent ints decode as 0, absent bools as false and absent
 * strings as empty.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelLeader")]
  public class GWarDuelLeader : global::ProtoBuf.IExtensible
  {
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _zid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// rid is the only 64-bit field here, while zid stays a 32-bit int.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _lev;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }
    private int _title;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// title_hide is an int while wing_hide is a bool, so the two hide flags use different types
    /// and wing_hide can only carry 0 or 1.
    /// </summary>
    private int _title_hide;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }
    private int _avatar;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _wing_adv;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }
    private int _wing_lev;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }
    private bool _wing_hide;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    /// <summary>
    /// avatar_pos is separate from avatar. They are independent ints, and nothing here keeps them
    /// consistent.
    /// </summary>
    private int _avatar_pos;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar_pos
    {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }
    private int _weapon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    /// <summary>
    /// weapon and weapon_avatar are independent ints at tags 13 and 14, so new fields must take
    /// numbers above 14 to stay clear of them.
    /// </summary>
    private int _weapon_avatar;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon_avatar
    {
      get { return _weapon_avatar; }
      set { _weapon_avatar = value; }
    }
    /// <summary>
    /// Any undeclared tag, such as one above 14, is stored here and written back, so a newer peer's
    /// extra fields are not lost when this object is sent again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
