/*
 * Defines one protobuf record with a required string dkey, a required crit flag, a required long
 * damage and an optional parray flag.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DamagePopInfoItem")]
  public class DamagePopInfoItem : ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// This field has no initializer, so dkey is null until it is assigned or read.
    /// </summary>
    private string _dkey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dkey
    {
      get { return _dkey; }
      set { _dkey = value; }
    }

    /// <summary>
    /// Bools use DataFormat.Default and encode as a one-byte varint of 0 or 1. Because crit is
    /// required, false is still written.
    /// </summary>
    private bool _crit;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool crit
    {
      get { return _crit; }
      set { _crit = value; }
    }

    private long _damage;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }

    /// <summary>
    /// parray is written only when it is true, so false and absent read back the same.
    /// </summary>
    private bool _parray = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"parray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool parray
    {
      get { return _parray; }
      set { _parray = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
