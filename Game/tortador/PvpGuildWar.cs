/*
 * Carries a single int, pvp_flag, as protobuf-net tag 1. Because it is a plain varint rather than
 * a bool, it can hold any int, not just 0 or 1. Unknown fields are kept in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvpGuildWar")]
  public class PvpGuildWar : global::ProtoBuf.IExtensible
  {
    private int _pvp_flag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pvp_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pvp_flag
    {
      get { return _pvp_flag; }
      set { _pvp_flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
