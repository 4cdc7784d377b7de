/*
 * A protobuf-net message of two optional ints, fabao_id as field 1 and sys_id as field 2, each a
 * plain varint rather than zigzag, so a negative value takes ten bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FabaoSysFollows")]
  public class FabaoSysFollows : global::ProtoBuf.IExtensible
  {
    private int _fabao_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fabao_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fabao_id
    {
      get { return _fabao_id; }
      set { _fabao_id = value; }
    }
    private int _sys_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sys_id
    {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    /// <summary>
    /// Holds the wire fields this contract does not name, made only when asked, so they survive a
    /// read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
