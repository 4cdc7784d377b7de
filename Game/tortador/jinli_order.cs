/*
 * Carries out_order_no and submit_time as strings on protobuf tags 1 and 2; submit_time is kept as
 * text, so this type neither parses nor validates it.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jinli_order")]
  public class jinli_order : global::ProtoBuf.IExtensible
  {
    private string _out_order_no = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"out_order_no", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string out_order_no
    {
      get { return _out_order_no; }
      set { _out_order_no = value; }
    }
    /// <summary>
    /// Defaults to empty; with both fields set, the message is two length-delimited entries with
    /// keys 0x0A and 0x12.
    /// </summary>
    private string _submit_time = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"submit_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string submit_time
    {
      get { return _submit_time; }
      set { _submit_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
