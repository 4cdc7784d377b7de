/*
 * Groups the GuildMapRecord entries for one mapID into a protobuf message, with the records
 * carried as a repeated submessage field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPworldRecord")]
  public class GuildPworldRecord : global::ProtoBuf.IExtensible
  {
    private int _mapID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// The list is never null and is never replaced. Each decoded record is appended to it, and
    /// every length-prefixed GuildMapRecord is preceded by key byte 0x12.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GuildMapRecord> _records = new global::System.Collections.Generic.List<GuildMapRecord>();
    [global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildMapRecord> records
    {
      get { return _records; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
