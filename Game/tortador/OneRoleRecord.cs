/*
 * Groups a long rid (tag 3), a hasRecord flag (tag 1) and a repeated SnatchClientRecord list (tag
 * 2) in one protobuf-net message. Unknown fields are held in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneRoleRecord")]
  public class OneRoleRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Kept independently of records, so this class does not tie the flag to the list's count.
    /// </summary>
    private bool _hasRecord;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hasRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasRecord
    {
      get { return _hasRecord; }
      set { _hasRecord = value; }
    }
    private readonly global::System.Collections.Generic.List<SnatchClientRecord> _records = new global::System.Collections.Generic.List<SnatchClientRecord>();
    [global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SnatchClientRecord> records
    {
      get { return _records; }
    }
    /// <summary>
    /// A 64-bit varint, so identifiers beyond the int range round-trip intact.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
