/*
 * Defines a protobuf message that answers by rid with an int accept, plus an optional zid.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CSPVPChanllengeReply")]
  public class CSPVPChanllengeReply : ProtoBuf.IExtensible
  {
    
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// accept is required, so it is written even when it is 0. A zid of 0 is skipped instead, and
    /// it reads back as 0 when absent.
    /// </summary>
    private int _accept;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int accept
    {
      get { return _accept; }
      set { _accept = value; }
    }

    private int _zid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
