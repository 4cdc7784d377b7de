/*
 * Defines a protobuf message holding a required long rid and an optional int zid. A zid equal to 0
 * is not written, and a reader that finds it absent leaves it at 0.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CSPVPChanllengeReq")]
  public class CSPVPChanllengeReq : ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A long with TwosComplement is a plain varint, so small positive values stay short while
    /// negative ones take ten bytes.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _zid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
