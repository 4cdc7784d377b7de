/*
 * Groups five strings used for a payment request as protobuf fields 1 to 5. Each is a plain
 * get/set pair over a field that starts as an empty string. Nothing in this class checks that the
 * strings are filled in or agree with each other, and a message may carry any subset of them.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yyb_payInfo")]
  public class yyb_payInfo : global::ProtoBuf.IExtensible
  {
    private string _openid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _openkey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openkey
    {
      get { return _openkey; }
      set { _openkey = value; }
    }
    private string _pay_token = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pay_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pay_token
    {
      get { return _pay_token; }
      set { _pay_token = value; }
    }
    /// <summary>
    /// Field 4. Its companion pfkey is field 5, and the two are serialized independently, so one
    /// can arrive without the other and the missing one reads as "".
    /// </summary>
    private string _pf = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pf
    {
      get { return _pf; }
      set { _pf = value; }
    }
    private string _pfkey = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pfkey
    {
      get { return _pfkey; }
      set { _pfkey = value; }
    }
    /// <summary>
    /// Holds any fields whose tags this class does not declare, so they are written back out
    /// unchanged on reserialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
