/*
 * Protobuf-net message with three required fields, an int flower_id, a long sender_rid and an int
 * is_rebase, at tags 1 to 3. Each one is written on every send.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"CSSendflowersSendReq")]
  public class CSSendflowersSendReq : IExtensible
  {
    private int _flower_id;
    private long _sender_rid;
    private int _is_rebase;
    /// <summary>
    /// All three use TwosComplement varints. A zero still takes its tag byte plus one value byte
    /// because IsRequired forces it out.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"flower_id", DataFormat = DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"sender_rid", DataFormat = DataFormat.TwosComplement)]
    public long sender_rid
    {
      get { return _sender_rid; }
      set { _sender_rid = value; }
    }

    /// <summary>
    /// is_rebase is an int rather than a bool, so any 32-bit value passes through unchanged.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"is_rebase", DataFormat = DataFormat.TwosComplement)]
    public int is_rebase
    {
      get { return _is_rebase; }
      set { _is_rebase = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
