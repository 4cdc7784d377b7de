/*
 * Protobuf-net message with the same five tags as FriendInfo's first five (rid, level, name,
 * fight, avatar). Here, though, fight is optional, and the rest are required.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"FriendSearchResult")]
  public class FriendSearchResult : IExtensible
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
    /// Optional with default 0: a fight of 0 is not written, and an absent tag 4 reads back as 0.
    /// This differs from FriendInfo, where tag 4 is required.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    /// <summary>
    /// Required again, so avatar is written even when 0, unlike fight just above.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Holds unrecognised fields from the wire for re-serialization.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
