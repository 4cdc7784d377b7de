/*
 * Protobuf-net message carrying one required rid at tag 1, always written as a varint.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsDeleted")]
  public class SCFriendsDeleted : IExtensible
  {
    private long _rid;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Created only when the serializer requests it, for fields it does not recognise.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
