/*
 * Describes one map entry as a four-field protobuf-net message: face, mapID, rewardStatus and
 * status at tags 1 to 4, each an int written as a varint. Tag numbers are fixed in the attributes,
 * so a new field needs a fresh number rather than shifting the existing ones, or older payloads
 * would decode into the wrong properties. Unknown tags are kept in the extension object and
 * written out again on serialization.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpeditionMap")]
  public class ExpeditionMap : global::ProtoBuf.IExtensible
  {
    private int _face;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"face", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int face
    {
      get { return _face; }
      set { _face = value; }
    }
    private int _mapID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private int _rewardStatus;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardStatus
    {
      get { return _rewardStatus; }
      set { _rewardStatus = value; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
