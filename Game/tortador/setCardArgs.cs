/*
 * Sends two integers, card_id and space_id, on protobuf tags 1 and 2; for example, card_id 7 and
 * space_id 2 encode as 08 07 10 02, four bytes in all.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"setCardArgs")]
  public class setCardArgs : global::ProtoBuf.IExtensible
  {
    private int _card_id;
    /// <summary>
    /// The type allows negative ids, but each costs ten bytes as a sign-extended varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    private int _space_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int space_id
    {
      get { return _space_id; }
      set { _space_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
