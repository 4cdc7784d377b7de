/*
 * Names an attribute and a total as protobuf-net tags 1 (string) and 2 (int). Unknown fields are
 * kept in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetAttribute")]
  public class PetAttribute : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as an empty string rather than null, so a fresh or field-less message never returns
    /// null here unless a caller assigns null.
    /// </summary>
    private string _attributename = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attributename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attributename
    {
      get { return _attributename; }
      set { _attributename = value; }
    }
    private int _total_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_num
    {
      get { return _total_num; }
      set { _total_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
