/*
 * Protobuf-net message wrapping one required FriendInfo at tag 1, serialized as a length-prefixed
 * nested message.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsAdd")]
  public class SCFriendsAdd : IExtensible
  {
    private FriendInfo _info;
    /// <summary>
    /// Nested messages use DataFormat.Default, which writes the FriendInfo bytes behind a length
    /// prefix.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
    public FriendInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
