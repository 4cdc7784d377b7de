/*
 * Carries four strings, access_token, orderId, productId and purchaseToken, on protobuf tags 1 to
 * 4; each starts as an empty string, so a fresh instance returns no null until a caller assigns
 * one.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"google_payInfo")]
  public class google_payInfo : global::ProtoBuf.IExtensible
  {
    private string _access_token = "";
    /// <summary>
    /// Strings use the length-delimited wire type, so tag 1 gets key byte 0x0A followed by the
    /// UTF-8 byte count and then the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string access_token
    {
      get { return _access_token; }
      set { _access_token = value; }
    }
    /// <summary>
    /// The setters accept null; protobuf-net skips a null string when writing, so on reading, the
    /// property of a fresh instance keeps its empty initial value.
    /// </summary>
    private string _orderId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _productId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    private string _purchaseToken = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"purchaseToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string purchaseToken
    {
      get { return _purchaseToken; }
      set { _purchaseToken = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
