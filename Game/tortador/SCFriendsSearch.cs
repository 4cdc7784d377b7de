/*
 * Protobuf-net message with a repeated result of FriendInfo at tag 1, not FriendSearchResult.
 * Deserializing appends into the list created at construction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsSearch")]
  public class SCFriendsSearch : IExtensible
  {
    private readonly List<FriendInfo> _result = new List<FriendInfo>();
    [ProtoMember(1, Name=@"result", DataFormat = DataFormat.Default)]
    public List<FriendInfo> result
    {
      get { return _result; }
    }
    /// <summary>
    /// Unknown tags read from the wire live here.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
