/*
 * Groups a repeated list of DamagePopInfoItem entries and an optional int targetType under one
 * rid, as one protobuf message. CSChanllengeInput and SCChanllengeInput carry it in their
 * damagePotInfo lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DamagePopInfo")]
  public class DamagePopInfo : ProtoBuf.IExtensible
  {
    
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Each item is written as its own field 2 record, and readers rebuild the list in that wire
    /// order. With no setter, a read appends into this same list.
    /// </summary>
    private readonly System.Collections.Generic.List<DamagePopInfoItem> _damagesPop = new System.Collections.Generic.List<DamagePopInfoItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damagesPop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<DamagePopInfoItem> damagesPop
    {
      get { return _damagesPop; }
    }
  

    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
