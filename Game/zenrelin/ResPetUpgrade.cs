/*
 * Holds one upgrade row: ID, model and ratio at tags 1 to 3. Each is an int in an EvalueInit
 * holder and encoded as a varint.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetUpgrade")]
  public class ResPetUpgrade : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Here model is a single int at tag 2, while ResPet.model is a list of strings at tag 14. The
    /// shared name does not mean shared data.
    /// </summary>
    private EvalueInit _model = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int model
    {
      get { return _model.m_value; }
      set { _model.m_value = value; }
    }
    /// <summary>
    /// Encoded as a plain varint, so 100 takes one byte and a negative value takes ten.
    /// </summary>
    private EvalueInit _ratio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ratio
    {
      get { return _ratio.m_value; }
      set { _ratio.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
