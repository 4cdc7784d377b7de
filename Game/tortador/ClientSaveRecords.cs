/*
 * Holds a list of OneRoleRecord messages as repeated field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientSaveRecords")]
  public class ClientSaveRecords : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list has only a getter and is never null. Records are written in list order as
    /// length-prefixed messages under tag 0x0A, and deserializing into an existing instance appends
    /// to what it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OneRoleRecord> _records = new global::System.Collections.Generic.List<OneRoleRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OneRoleRecord> records
    {
      get { return _records; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
