/*
 * Models a protobuf message named GoStronger: an ID, three integers and two strings, each bound by
 * protobuf-net to a fixed field number that it uses to read and write the value.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoStronger")]
  public class GoStronger : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, so it holds the default of GoStrongerID until a setter or the
    /// deserializer assigns it.
    /// </summary>
    private GoStrongerID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GoStrongerID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Each integer lives in the m_value of an EvalueInit created here. The setter writes into that
    /// same instance, and nothing reassigns the field, so the getter never meets null.
    /// </summary>
    private EvalueInit _describe = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int describe
    {
      get { return _describe.m_value; }
      set { _describe.m_value = value; }
    }
    /// <summary>
    /// Starts as an empty string, so a record that never receives tag 3 still returns a non-null
    /// icon.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private EvalueInit _openLevelID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openLevelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openLevelID
    {
      get { return _openLevelID.m_value; }
      set { _openLevelID.m_value = value; }
    }
    private string _systitle = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"systitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string systitle
    {
      get { return _systitle; }
      set { _systitle = value; }
    }
    private EvalueInit _title = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title.m_value; }
      set { _title.m_value = value; }
    }
    /// <summary>
    /// Keeps any fields read under tags this class does not declare, so they are written back out
    /// when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
