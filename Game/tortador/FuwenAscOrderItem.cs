/*
 * Names a case_id and a fuwen_id at tags 1 and 2, both varint ints. Its wire layout is identical
 * to EquipId and EquipItem, so those messages decode into this one with equip_id landing in
 * fuwen_id. Unknown tags go to the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuwenAscOrderItem")]
  public class FuwenAscOrderItem : global::ProtoBuf.IExtensible
  {
    private int _case_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    private int _fuwen_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fuwen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_id
    {
      get { return _fuwen_id; }
      set { _fuwen_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
