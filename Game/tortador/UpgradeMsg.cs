/*
 * Declares a small protobuf-net message pairing an equipID with a level, both optional varint ints
 * under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpgradeMsg")]
  public class UpgradeMsg : global::ProtoBuf.IExtensible
  {
    private int _equipID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipID
    {
      get { return _equipID; }
      set { _equipID = value; }
    }
    /// <summary>
    /// A level of 0 is the same as no level on the wire, since an absent tag 2 reads back as 0.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
