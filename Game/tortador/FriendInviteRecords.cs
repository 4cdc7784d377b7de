/*
 * Holds a list of long rids at tag 1. With no packing option set, each rid is written as its own
 * varint entry. Decoded entries are appended to the existing list, so duplicates in the payload
 * stay as duplicates.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendInviteRecords")]
  public class FriendInviteRecords : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<long> _rids = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> rids
    {
      get { return _rids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
