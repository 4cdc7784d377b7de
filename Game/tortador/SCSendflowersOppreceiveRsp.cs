/*
 * Protobuf-net message with a repeated list of OppFlowerRecvInfo at tag 1 followed by four
 * required fields: avatar, curcharm_value, name and level at tags 2–5. The list is get-only and
 * filled by appending during deserialization. An empty list writes nothing, while the four scalars
 * are always written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCSendflowersOppreceiveRsp")]
  public class SCSendflowersOppreceiveRsp : IExtensible
  {
    private readonly List<OppFlowerRecvInfo> _info = new List<OppFlowerRecvInfo>();
    private int _avatar;
    private int _curcharm_value;
    private string _name;
    private int _level;
    /// <summary>
    /// Each OppFlowerRecvInfo goes out as its own length-delimited tag-1 entry.
    /// </summary>
    [ProtoMember(1, Name=@"info", DataFormat = DataFormat.Default)]
    public List<OppFlowerRecvInfo> info
    {
      get { return _info; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"curcharm_value", DataFormat = DataFormat.TwosComplement)]
    public int curcharm_value
    {
      get { return _curcharm_value; }
      set { _curcharm_value = value; }
    }
    /// <summary>
    /// A required string, written length-prefixed as UTF-8.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Stores any fields this type does not declare.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
