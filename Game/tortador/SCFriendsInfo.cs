/*
 * Protobuf-net message of four repeated fields and one required int: friends, invitors and
 * blacklist hold FriendInfo sub-messages, assisted holds ints, and mystics is tag 4. The lists are
 * get-only and created up front. Deserializing appends to them, and absent tags leave them empty
 * rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsInfo")]
  public class SCFriendsInfo : IExtensible
  {
    private readonly List<FriendInfo> _friends = new List<FriendInfo>();
    private readonly List<FriendInfo> _invitors = new List<FriendInfo>();
    /// <summary>
    /// assisted has no IsPacked, so each int is written with its own tag 3 header.
    /// </summary>
    private readonly List<int> _assisted = new List<int>();
    private int _mystics;
    private readonly List<FriendInfo> _blacklist = new List<FriendInfo>();
    [ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
    public List<FriendInfo> friends
    {
      get { return _friends; }
    }
    [ProtoMember(2, Name=@"invitors", DataFormat = DataFormat.Default)]
    public List<FriendInfo> invitors
    {
      get { return _invitors; }
    }
    [ProtoMember(3, Name=@"assisted", DataFormat = DataFormat.TwosComplement)]
    public List<int> assisted
    {
      get { return _assisted; }
    }
    /// <summary>
    /// mystics is the only required member here and is written even when 0. The lists write nothing
    /// when empty.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"mystics", DataFormat = DataFormat.TwosComplement)]
    public int mystics
    {
      get { return _mystics; }
      set { _mystics = value; }
    }
    /// <summary>
    /// Tag 5 follows mystics on the wire, since fields are serialized in tag order, not declaration
    /// order.
    /// </summary>
    [ProtoMember(5, Name=@"blacklist", DataFormat = DataFormat.Default)]
    public List<FriendInfo> blacklist
    {
      get { return _blacklist; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
