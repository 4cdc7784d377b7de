/*
 * Bundles two ints, a flag and a gid, two name strings and a zid into one flat protobuf message
 * under tags 1 to 5.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuessInfo")]
  public class GuessInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// As with every optional int here, zero is the implicit default. A zero flag is therefore
    /// omitted when written, and a missing field reads back as zero.
    /// </summary>
    private int _flag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _gid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// guildname and zname start as empty strings, so reading them on a new instance never returns
    /// null.
    /// </summary>
    private string _guildname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }
    private int _zid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags met during deserialization, so the message can be written out
    /// again without losing them. The store is allocated only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
