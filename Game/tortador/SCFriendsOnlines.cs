/*
 * Protobuf-net message holding a get-only list of FriendInfo at tag 1. Reading appends each
 * element, and no entries yields an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsOnlines")]
  public class SCFriendsOnlines : IExtensible
  {
    private readonly List<FriendInfo> _friends = new List<FriendInfo>();
    [ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
    public List<FriendInfo> friends
    {
      get { return _friends; }
    }
    /// <summary>
    /// Holds unrecognised fields lazily.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
