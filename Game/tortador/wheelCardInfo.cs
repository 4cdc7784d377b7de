/*
 * Pairs two integers, feat and id, as protobuf fields 1 and 2 in TwosComplement varint form. Small
 * non-negative values take one or two bytes (300 takes two), while any negative value takes ten.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wheelCardInfo")]
  public class wheelCardInfo : global::ProtoBuf.IExtensible
  {
    private int _feat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"feat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int feat
    {
      get { return _feat; }
      set { _feat = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
