/*
 * Bundles payment data for one purchase: two strings in fields 1 and 2 and an integer user ID in
 * field 3. The strings default to empty and the integer to 0. Callers therefore cannot tell from
 * the value alone whether a field was absent or sent as empty or zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yqyx_payInfo")]
  public class yqyx_payInfo : global::ProtoBuf.IExtensible
  {
    private string _authCode = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"authCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string authCode
    {
      get { return _authCode; }
      set { _authCode = value; }
    }
    private string _googleOrderID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"googleOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string googleOrderID
    {
      get { return _googleOrderID; }
      set { _googleOrderID = value; }
    }
    /// <summary>
    /// Encoded as a TwosComplement varint, so a negative ID would take ten bytes on the wire.
    /// </summary>
    private int _userID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
