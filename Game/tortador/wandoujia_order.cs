/*
 * Wraps a single order identifier string as protobuf field 1. It starts empty, and an incoming
 * message without the field leaves it empty.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wandoujia_order")]
  public class wandoujia_order : global::ProtoBuf.IExtensible
  {
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
