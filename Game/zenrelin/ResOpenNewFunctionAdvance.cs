/*
 * Describes one row of a feature-unlock table as a protobuf-net message. It mixes int members held
 * in EvalueInit wrappers (ConditionLevel, ConditionStage, ID, openadvance) with plain string
 * members. Each property maps to a fixed tag from 1 to 10. Those numbers, not the property names,
 * identify fields in stored data, so renumbering breaks reading existing bytes. The constructor
 * runs before decoding, so any member missing from the input keeps its field initializer.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOpenNewFunctionAdvance")]
  public class ResOpenNewFunctionAdvance : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every int property here reads and writes m_value of its own EvalueInit instance. The
    /// instance is made once, and the setter changes its contents rather than swapping the object.
    /// </summary>
    private EvalueInit _ConditionLevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ConditionLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionLevel
    {
      get { return _ConditionLevel.m_value; }
      set { _ConditionLevel.m_value = value; }
    }
    private EvalueInit _ConditionStage = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ConditionStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionStage
    {
      get { return _ConditionStage.m_value; }
      set { _ConditionStage.m_value = value; }
    }
    /// <summary>
    /// Starts as an empty string, so a row without tag 3 gives "" and not null. A null passed to
    /// the setter is stored as it is.
    /// </summary>
    private string _Function = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Function", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Function
    {
      get { return _Function; }
      set { _Function = value; }
    }
    private EvalueInit _ID = new EvalueInit();
    /// <summary>
    /// TwosComplement writes ints as ordinary varints. For example, 4 takes one byte, 300 takes
    /// two, and any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _SmallIcon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SmallIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SmallIcon
    {
      get { return _SmallIcon; }
      set { _SmallIcon = value; }
    }
    private string _destination = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string destination
    {
      get { return _destination; }
      set { _destination = value; }
    }
    /// <summary>
    /// All string members here use the Default format, which writes UTF-8 bytes behind a length
    /// prefix, one key byte each because their tags are below 16.
    /// </summary>
    private string _luawindow = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"luawindow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luawindow
    {
      get { return _luawindow; }
      set { _luawindow = value; }
    }
    private EvalueInit _openadvance = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"openadvance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openadvance
    {
      get { return _openadvance.m_value; }
      set { _openadvance.m_value = value; }
    }
    private string _text = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private string _window = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"window", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string window
    {
      get { return _window; }
      set { _window = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so protobuf-net can write them back on
    /// save. The method below creates this holder only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
