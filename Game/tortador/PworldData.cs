/*
 * Combines a repeated Badge list on tag 1, a chapterID int on tag 2 and a repeated Map list on tag
 * 3 into one protobuf-net message. Each Map in turn holds its own MapStar list.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PworldData")]
  public class PworldData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only and never null; merging into an existing instance appends badges.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Badge> _badge = new global::System.Collections.Generic.List<Badge>();
    [global::ProtoBuf.ProtoMember(1, Name=@"badge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Badge> badge
    {
      get { return _badge; }
    }
    private int _chapterID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    /// <summary>
    /// Maps are not keyed, so a lookup by mapID scans the list, and nothing here stops two entries
    /// from sharing a mapID.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Map> _maps = new global::System.Collections.Generic.List<Map>();
    [global::ProtoBuf.ProtoMember(3, Name=@"maps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Map> maps
    {
      get { return _maps; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
