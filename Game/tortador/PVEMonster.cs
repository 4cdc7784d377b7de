/*
 * Describes one monster state as a protobuf-net message. Seven int fields (hp, max_hp, mid, cid,
 * crazy, gurd, sp_weapon) sit on tags 1 to 6 and 8, and a nested Possition sits on tag 7. The
 * class enforces no relation between values such as hp and max_hp; whatever is set or received is
 * kept as is. Unknown fields are preserved in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVEMonster")]
  public class PVEMonster : global::ProtoBuf.IExtensible
  {
    private int _hp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Not compared with hp anywhere in this class, and 0 is also its unset default.
    /// </summary>
    private int _max_hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private int _mid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private int _cid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    private int _crazy;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"crazy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crazy
    {
      get { return _crazy; }
      set { _crazy = value; }
    }
    private int _gurd;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gurd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gurd
    {
      get { return _gurd; }
      set { _gurd = value; }
    }
    /// <summary>
    /// Null after construction and whenever the data lacks tag 7. A null value is skipped on write,
    /// so check it before use.
    /// </summary>
    private Possition _pos;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _sp_weapon;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sp_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sp_weapon
    {
      get { return _sp_weapon; }
      set { _sp_weapon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
