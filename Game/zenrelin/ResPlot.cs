/*
 * Describes one plot entry as a protobuf-net message: an ID, a condition, and an ordered list of
 * ResPlotTalk lines. Each talk line is stored as a nested message inside tag 3.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlot")]
  public class ResPlot : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _condition = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int condition
    {
      get { return _condition.m_value; }
      set { _condition.m_value = value; }
    }
    /// <summary>
    /// Each ResPlotTalk is written as its own length-delimited field 3, in list order. Decoding
    /// rebuilds the same order by appending to this get-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResPlotTalk> _talk = new global::System.Collections.Generic.List<ResPlotTalk>();
    [global::ProtoBuf.ProtoMember(3, Name=@"talk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResPlotTalk> talk
    {
      get { return _talk; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
