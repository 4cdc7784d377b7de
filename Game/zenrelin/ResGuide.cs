/*
 * Describes one guide entry as a protobuf-net message keyed by a composite ResGuideID under tag 1.
 * The other tags carry the integer settings cantExecute, isNeedClickBtn, minLevel, maxLevel,
 * readID and step, the strings preStep, scene and sound, and a repeated integer list, purpose.
 * Integers are held in EvalueInit wrappers and strings start empty, so ID is the only field that
 * can be null after a read.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuide")]
  public class ResGuide : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ID starts null and stays null unless tag 1 is present, so code that uses it as a dictionary
    /// key must check it first; ResGuideID compares by ModuleID and ID.
    /// </summary>
    private ResGuideID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResGuideID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// cantExecute and isNeedClickBtn are ints, not bools, so callers test them by number, and
    /// nothing here limits them to zero or one.
    /// </summary>
    private EvalueInit _cantExecute = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cantExecute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cantExecute
    {
      get { return _cantExecute.m_value; }
      set { _cantExecute.m_value = value; }
    }
    private EvalueInit _isNeedClickBtn = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isNeedClickBtn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isNeedClickBtn
    {
      get { return _isNeedClickBtn.m_value; }
      set { _isNeedClickBtn.m_value = value; }
    }
    /// <summary>
    /// Nothing here checks that minLevel is at most maxLevel; both are taken exactly as written in
    /// the data.
    /// </summary>
    private EvalueInit _maxLevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxLevel
    {
      get { return _maxLevel.m_value; }
      set { _maxLevel.m_value = value; }
    }
    private EvalueInit _minLevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minLevel
    {
      get { return _minLevel.m_value; }
      set { _minLevel.m_value = value; }
    }
    private string _preStep = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"preStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string preStep
    {
      get { return _preStep; }
      set { _preStep = value; }
    }
    /// <summary>
    /// purpose is a get-only list filled by adding values, so a row with no values reads as an
    /// empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _purpose = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> purpose
    {
      get { return _purpose; }
    }
    private EvalueInit _readID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"readID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int readID
    {
      get { return _readID.m_value; }
      set { _readID.m_value = value; }
    }
    /// <summary>
    /// scene and sound, like preStep, default to empty strings when absent, although their setters
    /// accept null.
    /// </summary>
    private string _scene = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string scene
    {
      get { return _scene; }
      set { _scene = value; }
    }
    private string _sound = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    private EvalueInit _step = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step.m_value; }
      set { _step.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
