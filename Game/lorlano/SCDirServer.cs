/*
 * Describes one server entry: whether a role exists there, its name, its sid, and an optional
 * nested DirServerStat. Fields are written by number. Zero or false scalars and a null stat are
 * not written.
 */
namespace lorlano
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDirServer")]
  public class SCDirServer : global::ProtoBuf.IExtensible
  {
    private bool _hasRole;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hasRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasRole
    {
      get { return _hasRole; }
      set { _hasRole = value; }
    }
    /// <summary>
    /// Because of the empty-string initializer, a message without field 2 reads as "" and not as
    /// null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// A negative sid is sign-extended as a varint, so -1 takes ten bytes after the tag.
    /// </summary>
    private int _sid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    /// <summary>
    /// This stays null unless field 4 is present. Setting it writes the nested DirServerStat as a
    /// length-prefixed message.
    /// </summary>
    private DirServerStat _stat;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DirServerStat stat
    {
      get { return _stat; }
      set { _stat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
