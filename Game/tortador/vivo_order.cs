/*
 * Carries two order strings as protobuf fields 1 and 2. Each starts as an empty string, so a fresh
 * instance, or one read from a message that omits a field, returns "" rather than null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"vivo_order")]
  public class vivo_order : global::ProtoBuf.IExtensible
  {
    private string _accessKey = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accessKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string accessKey
    {
      get { return _accessKey; }
      set { _accessKey = value; }
    }
    private string _orderNumber = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderNumber
    {
      get { return _orderNumber; }
      set { _orderNumber = value; }
    }
    /// <summary>
    /// Created only when protobuf-net asks for it, to keep fields with undeclared tags so a read
    /// followed by a rewrite does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
