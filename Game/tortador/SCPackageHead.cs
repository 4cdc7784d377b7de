/*
 * Holds a packet header as a protobuf-net contract: a CS_CMD value, a CS_ERRNO value and an int
 * seq, each written as a varint under tags 1 to 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackageHead")]
  public class SCPackageHead : global::ProtoBuf.IExtensible
  {
    private CS_CMD _cmd;
    /// <summary>
    /// Tag 1 with wire type 0 gives key byte 0x08; when the field is absent, cmd keeps the default
    /// value of CS_CMD.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private CS_ERRNO _errno;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CS_ERRNO errno
    {
      get { return _errno; }
      set { _errno = value; }
    }
    private int _seq;
    /// <summary>
    /// Written as a plain varint, so a negative seq takes ten bytes; when the field is absent, seq
    /// reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
