/*
 * Describes one finalist with gid, guild_level, guild_level_time, name, zid and zname at tags 1 to
 * 6. gid, guild_level, guild_level_time and zid are varint ints, while name and zname are strings
 * that default to empty. Unlike GWarDuelPair, which carries only an int, a name and a zname per
 * side, this record also holds level data and zid, so the two types cannot stand in for each
 * other. Unknown tags are kept in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelFinalistItem")]
  public class GWarDuelFinalistItem : global::ProtoBuf.IExtensible
  {
    private int _gid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    private int _guild_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_level
    {
      get { return _guild_level; }
      set { _guild_level = value; }
    }
    /// <summary>
    /// guild_level_time is a 32-bit int kept apart from guild_level. Nothing here ties the two
    /// together or checks their order.
    /// </summary>
    private int _guild_level_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_level_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guild_level_time
    {
      get { return _guild_level_time; }
      set { _guild_level_time = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _zid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
