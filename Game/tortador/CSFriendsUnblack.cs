/*
 * Protobuf-net message wrapping one required rid at tag 1, encoded as a two's-complement varint.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"CSFriendsUnblack")]
  public class CSFriendsUnblack : IExtensible
  {
    private long _rid;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Holds unrecognised fields lazily; it stays null until the serializer asks for it with
    /// createIfMissing true.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
