/*
 * Protobuf-net message of four required fields: rid (long, tag 1), name (string, tag 2), flower_id
 * (int, tag 3) and time (int, tag 4). All are written on every serialize.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"OppFlowerRecvInfo")]
  public class OppFlowerRecvInfo : IExtensible
  {
    private long _rid;
    private string _name;
    private int _flower_id;
    private int _time;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// A length-prefixed UTF-8 string.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"flower_id", DataFormat = DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }

    /// <summary>
    /// time is a 32-bit int written as a two's-complement varint. A value of 300 takes two bytes,
    /// while any negative value takes ten.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Unrecognised tags are kept lazily here.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
