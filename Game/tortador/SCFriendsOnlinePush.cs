/*
 * Protobuf-net message pairing a required long rid at tag 1 with a required int is_online at tag
 * 2.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsOnlinePush")]
  public class SCFriendsOnlinePush : IExtensible
  {
    private long _rid;
    private int _is_online;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// An int, not a bool, so any 32-bit value is carried. Because it is required, 0 is written
    /// rather than omitted.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"is_online", DataFormat = DataFormat.TwosComplement)]
    public int is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
