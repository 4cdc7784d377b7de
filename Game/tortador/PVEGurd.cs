/*
 * Carries two ints, gurd and mid, as protobuf-net tags 1 and 2. Each is a plain varint, so a value
 * of 150 takes two bytes (96 01) after its key. Unrecognized tags are stored in the extension
 * object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVEGurd")]
  public class PVEGurd : global::ProtoBuf.IExtensible
  {
    private int _gurd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gurd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gurd
    {
      get { return _gurd; }
      set { _gurd = value; }
    }
    private int _mid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
