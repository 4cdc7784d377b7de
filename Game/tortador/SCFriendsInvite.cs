/*
 * Protobuf-net message with five required fields at tags 1–5 (rid, level, name, fight, avatar),
 * the same tags and types FriendSearchResult uses. Here every one is required, so fight is written
 * even when 0.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCFriendsInvite")]
  public class SCFriendsInvite : IExtensible
  {
    private long _rid;
    private int _level;
    private string _name;
    private int _fight;
    private int _avatar;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Required here, unlike tag 4 in FriendSearchResult, so a 0 fight is still serialized.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    [ProtoMember(5, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Unknown tags are kept so that rewriting the message preserves them.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
