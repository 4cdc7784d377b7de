/*
 * Describes one card as nine protobuf fields: eight varint ints plus a list of equipinfo messages
 * at field 2. The field numbers follow the alphabetical order of the names, but only the numbers
 * reach the wire, so a new member needs an unused number rather than a slot in that sequence. Each
 * scalar reads as 0 when its field is absent, so to a receiver an unset value and a real 0 look
 * the same.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardInfo_one")]
  public class CardInfo_one : global::ProtoBuf.IExtensible
  {
    private int _adv_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int adv_level
    {
      get { return _adv_level; }
      set { _adv_level = value; }
    }
    /// <summary>
    /// A fully qualified list of tortador.equipinfo that has only a getter and is never null. Each
    /// element is a length-prefixed embedded message under tag 0x12, and deserialization appends to
    /// whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<tortador.equipinfo> _equips = new global::System.Collections.Generic.List<tortador.equipinfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<tortador.equipinfo> equips
    {
      get { return _equips; }
    }
    /// <summary>
    /// Field 3 under tag 0x18, so id = 1001 encodes as 18 E9 07.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _jiang_adv;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"jiang_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jiang_adv
    {
      get { return _jiang_adv; }
      set { _jiang_adv = value; }
    }
    private int _jiang_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"jiang_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jiang_type
    {
      get { return _jiang_type; }
      set { _jiang_type = value; }
    }
    private int _soul_adv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"soul_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soul_adv
    {
      get { return _soul_adv; }
      set { _soul_adv = value; }
    }
    private int _soul_level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"soul_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soul_level
    {
      get { return _soul_level; }
      set { _soul_level = value; }
    }
    private int _soul_type;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"soul_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soul_type
    {
      get { return _soul_type; }
      set { _soul_type = value; }
    }
    /// <summary>
    /// This is the highest field number in the type, so 10 is the next free one.
    /// </summary>
    private int _star_level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"star_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star_level
    {
      get { return _star_level; }
      set { _star_level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
