/*
 * Declares a protobuf-net message holding an itemid, a num and a reqRole list of long values.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZlpInfo")]
  public class ZlpInfo : global::ProtoBuf.IExtensible
  {
    private int _itemid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// num is a 32-bit int with no range checks here.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// reqRole has no IsPacked setting, so each long is written as its own tag-3 varint entry, and
    /// three values cost three keys. The list is readonly and is filled by appending.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _reqRole = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reqRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> reqRole
    {
      get { return _reqRole; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
