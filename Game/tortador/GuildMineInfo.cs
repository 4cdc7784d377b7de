/*
 * Pairs god_mine and job as a two-field protobuf message of varint ints under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMineInfo")]
  public class GuildMineInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With both fields at zero, the message encodes to no bytes at all, because zero is the
    /// implicit default and is skipped.
    /// </summary>
    private int _god_mine;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"god_mine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int god_mine
    {
      get { return _god_mine; }
      set { _god_mine = value; }
    }
    private int _job;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
