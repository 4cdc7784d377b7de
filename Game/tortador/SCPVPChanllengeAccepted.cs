/*
 * Defines a protobuf message that bundles an Opponent, a DetailInfo, a string ip and an int port,
 * all four marked required.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPVPChanllengeAccepted")]
  public class SCPVPChanllengeAccepted : ProtoBuf.IExtensible
  {
    
    private Opponent _basicInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }

    private DetailInfo _detailInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }

    /// <summary>
    /// Unlike ip in SCPVPChanllengeReply, this string has no initializer and stays null until it is
    /// set or read.
    /// </summary>
    private string _ip;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ip
    {
      get { return _ip; }
      set { _ip = value; }
    }

    /// <summary>
    /// port is a plain int varint, and nothing here limits its range, so any int passes through as
    /// sent.
    /// </summary>
    private int _port;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int port
    {
      get { return _port; }
      set { _port = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
