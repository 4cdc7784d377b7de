/*
 * Protobuf-net message with five required fields at tags 1–5 (rid, level, name, fight, avatar) and
 * four optional ones at tags 6–9 (vip, gid, gname, is_online). Required fields are always written.
 * An optional field whose value equals its DefaultValue is left off the wire and reads back as
 * that default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"FriendInfo")]
  public class FriendInfo : IExtensible
  {
    private long _rid;
    private int _level;
    private string _name;
    private int _fight;
    private int _avatar;
    private int _vip;
    private int _gid;
    /// <summary>
    /// Initialised to "" to match the DefaultValue on gname, so a message without tag 8 leaves
    /// gname as "" rather than null.
    /// </summary>
    private string _gname = "";
    private int _is_online;
    /// <summary>
    /// Tags 1–5 carry no DefaultValue, so each is serialized on every send, including zeros.
    /// </summary>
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

    /// <summary>
    /// A length-prefixed UTF-8 string at tag 3.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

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
    /// Optional: when vip is 0 it is skipped on write, and when tag 6 is absent on read the field
    /// stays 0. A sender therefore cannot tell "0" apart from "not sent".
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"gid", DataFormat = DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// Skipped on write when gname equals "".
    /// </summary>
    [DefaultValue("")]
    [ProtoMember(8, IsRequired = false, Name=@"gname", DataFormat = DataFormat.Default)]
    public string gname
    {
      get { return _gname; }
      set { _gname = value; }
    }
    /// <summary>
    /// Same rule as vip: 0 is not transmitted.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"is_online", DataFormat = DataFormat.TwosComplement)]
    public int is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }
    /// <summary>
    /// Unknown tags beyond 9 are stored here and survive a round trip.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
