/*
 * Carries paymentId, purchaseId and verifyUrl as strings on protobuf tags 1 to 3; all three start
 * empty, and the type stores them without checking their format.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"samsung_payInfo")]
  public class samsung_payInfo : global::ProtoBuf.IExtensible
  {
    private string _paymentId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string paymentId
    {
      get { return _paymentId; }
      set { _paymentId = value; }
    }
    private string _purchaseId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"purchaseId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string purchaseId
    {
      get { return _purchaseId; }
      set { _purchaseId = value; }
    }
    /// <summary>
    /// verifyUrl is an ordinary string here: nothing in this type parses it or limits its length,
    /// and any value longer than 127 bytes needs a two-byte length prefix.
    /// </summary>
    private string _verifyUrl = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"verifyUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string verifyUrl
    {
      get { return _verifyUrl; }
      set { _verifyUrl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
