/*
 * Pairs an ID with a list of ResWorldBossPrizeItem entries as one protobuf-net message. The ID
 * value lives in an EvalueInit object, and the list is created with the record and filled in place
 * when read.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldBossPrize")]
  public class ResWorldBossPrize : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Each entry is written as a nested message under tag 2, in list order, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResWorldBossPrizeItem> _prize = new global::System.Collections.Generic.List<ResWorldBossPrizeItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"prize", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWorldBossPrizeItem> prize
    {
      get { return _prize; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
