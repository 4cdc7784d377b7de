/*
 * Describes one guide entry as a protobuf message with twelve fields. Field 1 is a nested
 * GoStrongerID message, fields 5 and 6 are icon strings that start empty, and the remaining nine
 * are integers kept in EvalueInit wrappers. The integer properties all read and write the
 * wrapper's m_value, so the serializer handles them as TwosComplement varints while the values
 * stay stored inside the wrappers. describe, text and title are integers, so they carry numbers
 * and not text.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Currencyguide")]
  public class Currencyguide : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the other members, this nested message is not pre-created. It is null until assigned
    /// or read from a message that carries field 1.
    /// </summary>
    private GoStrongerID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GoStrongerID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private EvalueInit _apperencelevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"apperencelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int apperencelevel
    {
      get { return _apperencelevel.m_value; }
      set { _apperencelevel.m_value = value; }
    }
    /// <summary>
    /// Field 3. The class does not limit which integers are valid, so any value read from data is
    /// stored as is.
    /// </summary>
    private EvalueInit _completeType = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"completeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int completeType
    {
      get { return _completeType.m_value; }
      set { _completeType.m_value = value; }
    }
    private EvalueInit _describe = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int describe
    {
      get { return _describe.m_value; }
      set { _describe.m_value = value; }
    }
    /// <summary>
    /// icon (field 5) and itemicon (field 6) are independent strings. A message may carry one
    /// without the other, and the missing one reads as "".
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _itemicon = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string itemicon
    {
      get { return _itemicon; }
      set { _itemicon = value; }
    }
    private EvalueInit _lackitemid = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lackitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lackitemid
    {
      get { return _lackitemid.m_value; }
      set { _lackitemid.m_value = value; }
    }
    private EvalueInit _openLevelID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"openLevelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openLevelID
    {
      get { return _openLevelID.m_value; }
      set { _openLevelID.m_value = value; }
    }
    /// <summary>
    /// param_1 and param_2 (fields 9 and 10) are integers with no meaning given in this class. They
    /// default to 0 when absent, so a 0 cannot be told apart from an omitted value.
    /// </summary>
    private EvalueInit _param_1 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"param_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param_1
    {
      get { return _param_1.m_value; }
      set { _param_1.m_value = value; }
    }
    private EvalueInit _param_2 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"param_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param_2
    {
      get { return _param_2.m_value; }
      set { _param_2.m_value = value; }
    }
    private EvalueInit _text = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int text
    {
      get { return _text.m_value; }
      set { _text.m_value = value; }
    }
    private EvalueInit _title = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title.m_value; }
      set { _title.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
