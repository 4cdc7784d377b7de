/*
 * Bundles seven scalars and two nested messages into one protobuf-net message. Avatar, fight,
 * level, weapon, wing_adv, wing_hide and wing_lev sit on tags 1 to 7, and basicInfo (Opponent) and
 * detailInfo (DetailInfo) sit on tags 8 and 9. The scalars default to zero or false, while the
 * nested references start null and stay null unless set or read from data. Unknown fields are kept
 * in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MysticInfo")]
  public class MysticInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A ushort, so only 0 to 65535 fit, even though it travels as a varint like the int fields.
    /// </summary>
    private ushort _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ushort avatar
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
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _weapon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }
    private int _wing_adv;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }
    /// <summary>
    /// Written as a varint 0 or 1; an unset value reads back as false.
    /// </summary>
    private bool _wing_hide;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    private int _wing_lev;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }
    /// <summary>
    /// Null until assigned. A null reference is not written, so readers must check it before use.
    /// </summary>
    private Opponent _basicInfo;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }
    /// <summary>
    /// Like basicInfo, this stays null unless the data carried tag 9.
    /// </summary>
    private DetailInfo _detailInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
