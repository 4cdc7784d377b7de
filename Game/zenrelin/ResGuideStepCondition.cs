/*
 * Carries one guide step condition row as a protobuf-net message: the integers ID, circle and type
 * under tags 1, 2 and 4, and a repeated string list, param, under tag 3.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStepCondition")]
  public class ResGuideStepCondition : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _circle = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"circle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int circle
    {
      get { return _circle.m_value; }
      set { _circle.m_value = value; }
    }
    /// <summary>
    /// param is a get-only list filled by adding strings in wire order. Its length and the meaning
    /// of each entry are not checked here, so code that indexes it must test Count first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _param = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> param
    {
      get { return _param; }
    }
    /// <summary>
    /// type uses tag 4 even though it is declared after param; the tag number, not the declaration
    /// order, fixes its place on the wire.
    /// </summary>
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
