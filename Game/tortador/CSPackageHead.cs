/*
 * Holds a CS_CMD value and an int seq as protobuf fields 1 and 2. cmd is written as the varint of
 * its underlying enum number and seq as a plain varint; both read back as their zero value when
 * absent.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackageHead")]
  public class CSPackageHead : global::ProtoBuf.IExtensible
  {
    private CS_CMD _cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private int _seq;
    /// <summary>
    /// No range check is made on seq here, and any negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
