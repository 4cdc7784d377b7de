/*
 * Describes one map entry as a protobuf-net message: four int scalars on tags 1, 2, 4 and 5, and a
 * repeated MapStar list on tag 3. Unknown fields are kept in the extension object, so a round trip
 * does not lose them.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Map")]
  public class Map : global::ProtoBuf.IExtensible
  {
    private int _buytimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buytimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buytimes
    {
      get { return _buytimes; }
      set { _buytimes = value; }
    }
    private int _mapID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// Read-only and created with the object, so it is never null. Merging data into an existing
    /// Map appends each incoming MapStar to this list rather than replacing it, so clear it first
    /// when reusing an instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MapStar> _star = new global::System.Collections.Generic.List<MapStar>();
    /// <summary>
    /// Not packed: each MapStar is written as its own length-delimited field with key
    /// (3&lt;&lt;3)|2 = 26.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MapStar> star
    {
      get { return _star; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
