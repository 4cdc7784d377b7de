/*
 * Defines one protobuf message that pairs an int input with a required Possition, an optional
 * PvpSkillInfo and a repeated list of DamagePopInfo entries, each nested type written as a
 * length-prefixed sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CSChanllengeInput")]
  public class CSChanllengeInput : ProtoBuf.IExtensible
  {

    private int _input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"input", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int input
    {
      get { return _input; }
      set { _input = value; }
    }

    /// <summary>
    /// A null value leaves the field out entirely. A non-null PvpSkillInfo whose three fields are
    /// all zero is still written, as an empty sub-message.
    /// </summary>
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
    /// The list is created once and has no setter, so protobuf-net fills it through the getter and
    /// it is never null. An empty list writes nothing, and reading into an existing instance
    /// appends to the entries it already holds.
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
