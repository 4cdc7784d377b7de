/*
 * Models one protobuf record named ResAvatarUpgradeItem: six integers at tags 1 to 6 and a list of
 * PrizeItem entries at tag 7, all read and written by protobuf-net.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAvatarUpgradeItem")]
  public class ResAvatarUpgradeItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every integer is kept in the m_value of its own EvalueInit, created here and never replaced,
    /// so getters and setters always reach the same instance.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    /// <summary>
    /// TwosComplement writes a plain varint: an ID of 5 goes out as key byte 0x08 (tag 1, wire type
    /// 0) followed by 0x05, while any negative value costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _addbuff = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addbuff
    {
      get { return _addbuff.m_value; }
      set { _addbuff.m_value = value; }
    }
    private EvalueInit _describe = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int describe
    {
      get { return _describe.m_value; }
      set { _describe.m_value = value; }
    }
    private EvalueInit _nextbuff = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextbuff
    {
      get { return _nextbuff.m_value; }
      set { _nextbuff.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    /// <summary>
    /// Repeated field 7. Each PrizeItem is written as a nested message after key byte 0x3A (tag 7,
    /// wire type 2) and a length prefix. On read, entries are appended to this list because it has
    /// no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrizeItem> _strongcost = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"strongcost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> strongcost
    {
      get { return _strongcost; }
    }
    /// <summary>
    /// Stores fields with unrecognised tags so that they survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
