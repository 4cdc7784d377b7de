/*
 * Carries one guide step row as a protobuf-net message: the integers ID and cancleMask under tags
 * 1 and 2, and the strings execute, begin and end under tags 3 to 5.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStep")]
  public class ResGuideStep : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ID is not required, so a step whose ID is zero may be written without tag 1.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// cancleMask is an int stored in an EvalueInit; this class gives its values no meaning, so
    /// callers interpret the number.
    /// </summary>
    private EvalueInit _cancleMask = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cancleMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cancleMask
    {
      get { return _cancleMask.m_value; }
      set { _cancleMask.m_value = value; }
    }
    /// <summary>
    /// execute, begin and end start as empty strings, so a step that leaves one out reads as empty,
    /// never null, unless a caller assigns null.
    /// </summary>
    private string _execute = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"execute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string execute
    {
      get { return _execute; }
      set { _execute = value; }
    }
    private string _begin = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string begin
    {
      get { return _begin; }
      set { _begin = value; }
    }
    private string _end = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string end
    {
      get { return _end; }
      set { _end = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
