/*
 * Carries one row of the ResEquipAdvanceSuit table as a protobuf-net message with four integers,
 * ID, ability, addition and score, under tags 1 to 4.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEquipAdvanceSuit")]
  public class ResEquipAdvanceSuit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field is kept in an EvalueInit's m_value and exposed as a plain int, so reads and
    /// writes go through that wrapper rather than through a backing int.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// None of the four fields is required, so a zero value may be omitted when written, and a row
    /// without a field keeps the EvalueInit it was constructed with.
    /// </summary>
    private EvalueInit _ability = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ability
    {
      get { return _ability.m_value; }
      set { _ability.m_value = value; }
    }
    private EvalueInit _addition = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addition
    {
      get { return _addition.m_value; }
      set { _addition.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
