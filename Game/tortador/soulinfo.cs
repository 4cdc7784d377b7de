/*
 * Pairs itemid and itemnum as integers on protobuf tags 1 and 2; soulstone has the identical
 * layout, so bytes written by either type parse as the other with the same values.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"soulinfo")]
  public class soulinfo : global::ProtoBuf.IExtensible
  {
    private int _itemid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// itemnum is a signed int, so nothing here stops a negative count.
    /// </summary>
    private int _itemnum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemnum
    {
      get { return _itemnum; }
      set { _itemnum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
