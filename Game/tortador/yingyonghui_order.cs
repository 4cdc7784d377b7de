/*
 * Wraps one order identifier string as protobuf field 1. It defaults to an empty string and keeps
 * it when the message omits the field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yingyonghui_order")]
  public class yingyonghui_order : global::ProtoBuf.IExtensible
  {
    private string _orderID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderID
    {
      get { return _orderID; }
      set { _orderID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
