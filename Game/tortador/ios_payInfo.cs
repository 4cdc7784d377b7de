/*
 * Carries ReqStr and Serialnumber as strings on protobuf tags 1 and 2. Serialnumber is on tag 2
 * here but on tag 1 in iapppay_order, so the two messages cannot stand in for each other.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ios_payInfo")]
  public class ios_payInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A long ReqStr only grows the length prefix: a 200-byte string needs a two-byte varint
    /// length.
    /// </summary>
    private string _ReqStr = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ReqStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ReqStr
    {
      get { return _ReqStr; }
      set { _ReqStr = value; }
    }
    private string _Serialnumber = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Serialnumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Serialnumber
    {
      get { return _Serialnumber; }
      set { _Serialnumber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
