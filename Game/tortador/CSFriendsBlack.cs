/*
 * Protobuf-net message with one required rid at tag 1, encoded as a signed varint.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"CSFriendsBlack")]
  public class CSFriendsBlack : IExtensible
  {
    private long _rid;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private IExtension extensionObject;

    /// <summary>
    /// Lazily creates the extension store when createIfMissing is true, so unrecognised tags
    /// survive a read and rewrite.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
