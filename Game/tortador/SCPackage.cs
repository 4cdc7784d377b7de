/*
 * Wraps one packet as a protobuf-net message with a head at tag 1 and an SCPackageBody at tag 2,
 * each written as a length-prefixed sub-message. A null part is omitted, so a reader must check
 * each of them for null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackage")]
  public class SCPackage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The key for tag 1 is 0x0A and the key for tag 2 is 0x12, one byte each.
    /// </summary>
    private SCPackageHead _head;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    private SCPackageBody _body;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
