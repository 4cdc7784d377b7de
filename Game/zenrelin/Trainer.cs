/*
 * Holds four ints under tags 1 to 4 as a protobuf-net message, each stored in an EvalueInit object
 * and read or set only through its property. All four are optional, so zero values are left off
 * the wire.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Trainer")]
  public class Trainer : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _masterlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"masterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int masterlevel
    {
      get { return _masterlevel.m_value; }
      set { _masterlevel.m_value = value; }
    }
    private EvalueInit _masterpower = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"masterpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int masterpower
    {
      get { return _masterpower.m_value; }
      set { _masterpower.m_value = value; }
    }
    private EvalueInit _masterscore = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"masterscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int masterscore
    {
      get { return _masterscore.m_value; }
      set { _masterscore.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Any tag outside 1 to 4 in the input is kept in extensionObject, which the protobuf-net
    /// helper creates lazily, and it is written out again with the record.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
