/*
 * Models one protobuf record named ResCangbaogeLevel: integer ID and fate at tags 1 and 2,
 * followed by a PrizeItem list at tag 3.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaogeLevel")]
  public class ResCangbaogeLevel : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// TwosComplement encodes fate as a plain varint: a fate of 300 becomes key 0x10 then bytes
    /// 0xAC 0x02, seven bits of the value in each byte.
    /// </summary>
    private EvalueInit _fate = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fate
    {
      get { return _fate.m_value; }
      set { _fate.m_value = value; }
    }
    /// <summary>
    /// Getter-only and readonly, so decoding adds each PrizeItem to this list. Each entry arrives
    /// as a nested message after key byte 0x1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrizeItem> _reward = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> reward
    {
      get { return _reward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
