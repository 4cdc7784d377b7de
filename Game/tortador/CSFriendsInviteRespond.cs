/*
 * Protobuf-net message pairing a repeated list of rid values at tag 1 with one required int
 * respond at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"CSFriendsInviteRespond")]
  public class CSFriendsInviteRespond : IExtensible
  {
    private readonly List<long> _rids = new List<long>();
    private int _respond;
    /// <summary>
    /// The list is get-only, so deserializing appends into the instance created at construction.
    /// Without IsPacked each element is written under its own tag, and with no entries the list
    /// stays empty.
    /// </summary>
    [ProtoMember(1, Name=@"rids", DataFormat = DataFormat.TwosComplement)]
    public List<long> rids
    {
      get { return _rids; }
    }
    /// <summary>
    /// Written even when 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"respond", DataFormat = DataFormat.TwosComplement)]
    public int respond
    {
      get { return _respond; }
      set { _respond = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
