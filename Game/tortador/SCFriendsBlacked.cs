/*
 * Protobuf-net message holding one required FriendInfo at tag 1, written as a length-delimited
 * sub-message.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsBlacked")]
  public class SCFriendsBlacked : IExtensible
  {
    private FriendInfo _info;
    [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
    public FriendInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Unknown incoming fields are parked here instead of being discarded.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
