/*
 * Carries one row of the gem table as a protobuf-net message. The integers ID, level, nextgold and
 * type sit under tags 1, 3, 5 and 6, and the strings describe and name under tags 2 and 4.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGemsItem")]
  public class ResGemsItem : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// describe and name start as empty strings, so an absent tag reads as empty text, not null.
    /// </summary>
    private string _describe = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    private EvalueInit _level = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// nextgold is a plain stored integer; this class does no lookup or arithmetic with it or with
    /// level, and leaves any such use to callers.
    /// </summary>
    private EvalueInit _nextgold = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextgold
    {
      get { return _nextgold.m_value; }
      set { _nextgold.m_value = value; }
    }
    /// <summary>
    /// type is an int kept in an EvalueInit; this class defines no meaning for its values, so
    /// callers compare raw numbers.
    /// </summary>
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
