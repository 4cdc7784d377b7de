/*
 * Carries four varint ints as one protobuf message, including a current hp and a max_hp. The code
 * does no range checks, so an hp above max_hp or below zero passes through unchanged.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossHpSync")]
  public class GuildBossHpSync : global::ProtoBuf.IExtensible
  {
    private int _cid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// A zero hp is the implicit default and is not written. A reader therefore cannot tell a zero
    /// hp from an absent field.
    /// </summary>
    private int _hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// max_hp keeps its underscore in both the property and the wire Name. Only the tag number 3
    /// matters to the binary format.
    /// </summary>
    private int _max_hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private int _mid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
