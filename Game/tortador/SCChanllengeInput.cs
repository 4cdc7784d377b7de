/*
 * Defines a protobuf message with the same four members and tags as CSChanllengeInput, plus a
 * required long targetRid at tag 100. Tags 1 to 4 match in number, type and format, so those
 * fields encode the same way in both types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCChanllengeInput")]
  public class SCChanllengeInput : ProtoBuf.IExtensible
  {

    /// <summary>
    /// Tag 100 is above 15, so its key takes two bytes rather than one: 100 shifted left by three
    /// is 800, written as 0xA0 0x06. The number only has to stay distinct from tags 1 to 4.
    /// </summary>
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
      get { return _targetRid; }
      set { _targetRid = value; }
    }

    private int _input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"input", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int input
    {
      get { return _input; }
      set { _input = value; }
    }

    private PvpSkillInfo _skillInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PvpSkillInfo skillInfo
    {
      get { return _skillInfo; }
      set { _skillInfo = value; }
    }

    private Possition _posNow;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Possition posNow
    {
      get { return _posNow; }
      set { _posNow = value; }
    }
    /// <summary>
    /// Like the list in CSChanllengeInput, this list is never null, writes nothing when empty, and
    /// is appended to by a read into an existing instance.
    /// </summary>
    private readonly System.Collections.Generic.List<DamagePopInfo> _damagePotInfo = new System.Collections.Generic.List<DamagePopInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"damagePotInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<DamagePopInfo> damagePotInfo
    {
      get { return _damagePotInfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
