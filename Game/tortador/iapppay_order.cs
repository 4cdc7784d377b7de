/*
 * Wraps one string, Serialnumber, on protobuf tag 1; fields are matched on the wire by tag number,
 * not by name, so the capital S in the name has no effect on the bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"iapppay_order")]
  public class iapppay_order : global::ProtoBuf.IExtensible
  {
    private string _Serialnumber = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Serialnumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
