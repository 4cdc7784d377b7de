/*
 * Protobuf-net message pairing two required ints, id at tag 1 and star at tag 2, both as signed
 * varints.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"FetterInfo")]
  public class FetterInfo : IExtensible
  {
    private int _id;
    private int _star;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Sent even when 0. A negative star would occupy ten bytes under TwosComplement.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// Keeps unknown tags so that a read followed by a write preserves them.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
