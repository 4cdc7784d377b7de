/*
 * Wraps a single string, requestId, on protobuf tag 1, written as key byte 0x0A followed by its
 * UTF-8 length and bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huawei_order")]
  public class huawei_order : global::ProtoBuf.IExtensible
  {
    private string _requestId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requestId
    {
      get { return _requestId; }
      set { _requestId = value; }
    }
    /// <summary>
    /// Keeps unknown fields from the wire so they survive a read-then-write cycle.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
