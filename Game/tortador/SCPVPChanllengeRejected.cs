/*
 * Defines a protobuf message with a required long rid and an optional int reply. A reply of 0 is
 * not written, and a missing reply reads as 0.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPVPChanllengeRejected")]
  public class SCPVPChanllengeRejected : ProtoBuf.IExtensible
  {
    
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _reply;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reply
    {
      get { return _reply; }
      set { _reply = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
