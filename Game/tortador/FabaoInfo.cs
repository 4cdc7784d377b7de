/*
 * Describes one entry by ID, fight and level at tags 1, 3 and 4, with a repeated FabaoEquip list
 * at tag 2. FabaosInfo holds a list of these, so the nesting runs from FabaosInfo to FabaoInfo to
 * FabaoEquip.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FabaoInfo")]
  public class FabaoInfo : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This get-only list is created with the object, and deserialization appends each decoded
    /// FabaoEquip to it. It is therefore never null, but it is empty when the payload has no tag-2
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FabaoEquip> _equips = new global::System.Collections.Generic.List<FabaoEquip>();
    [global::ProtoBuf.ProtoMember(2, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FabaoEquip> equips
    {
      get { return _equips; }
    }
    private int _fight;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
