/*
 * Pairs a nested tortador.CardInfo_one card with the integers exp and level on protobuf tags 1 to
 * 3; the card goes on the wire as a length-delimited sub-message with key byte 0x0A.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"phalanxSpace")]
  public class phalanxSpace : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null card is left out when writing and stays null after reading a message without tag 1,
    /// so callers must check it.
    /// </summary>
    private tortador.CardInfo_one _card;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public tortador.CardInfo_one card
    {
      get { return _card; }
      set { _card = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
