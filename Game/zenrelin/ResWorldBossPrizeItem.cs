/*
 * Holds an id and a num as a two-field protobuf-net message, each kept in an EvalueInit object
 * behind its property. ResWorldBossPrize uses it as the element type of its prize list.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldBossPrizeItem")]
  public class ResWorldBossPrizeItem : global::ProtoBuf.IExtensible
  {
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit();
    /// <summary>
    /// A zero num is skipped on write, so it reads back as the value a new EvalueInit starts with.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
