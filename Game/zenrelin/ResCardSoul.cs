/*
 * Models one protobuf record named ResCardSoul. It holds an ID, several ...PropertyRatio integers,
 * two PrizeItem lists (advancedItem and turnItem), a name and a few more integers, spread across
 * tags 1 to 15. protobuf-net reads and writes each member under the number in its attribute, and a
 * field missing from the stream keeps its initial value.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardSoul")]
  public class ResCardSoul : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, so it holds the default of CardSoulID until assigned. Tag 1 uses the
    /// default encoding for that type.
    /// </summary>
    private CardSoulID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardSoulID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Each ratio is an int kept in the m_value of its own EvalueInit. The instance is created here
    /// and never replaced, so the getter cannot hit null.
    /// </summary>
    private EvalueInit _HPPropertyRatio = new EvalueInit();
    /// <summary>
    /// TwosComplement writes a plain varint: an HPPropertyRatio of 150 becomes key 0x10 followed by
    /// 0x96 0x01, while a negative ratio takes ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HPPropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HPPropertyRatio
    {
      get { return _HPPropertyRatio.m_value; }
      set { _HPPropertyRatio.m_value = value; }
    }
    /// <summary>
    /// Repeated field 3. Each PrizeItem is a nested message written after key byte 0x1A. The list
    /// is readonly with no setter, so decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrizeItem> _advancedItem = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"advancedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> advancedItem
    {
      get { return _advancedItem; }
    }
    /// <summary>
    /// Stored separately from advancedItem. No code here relates this count to the number of
    /// entries in that list.
    /// </summary>
    private EvalueInit _advancedNum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"advancedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int advancedNum
    {
      get { return _advancedNum.m_value; }
      set { _advancedNum.m_value = value; }
    }
    private EvalueInit _attackPropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attackPropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackPropertyRatio
    {
      get { return _attackPropertyRatio.m_value; }
      set { _attackPropertyRatio.m_value = value; }
    }
    private EvalueInit _critPropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"critPropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int critPropertyRatio
    {
      get { return _critPropertyRatio.m_value; }
      set { _critPropertyRatio.m_value = value; }
    }
    private EvalueInit _defensePropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defensePropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defensePropertyRatio
    {
      get { return _defensePropertyRatio.m_value; }
      set { _defensePropertyRatio.m_value = value; }
    }
    private EvalueInit _dodgePropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dodgePropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodgePropertyRatio
    {
      get { return _dodgePropertyRatio.m_value; }
      set { _dodgePropertyRatio.m_value = value; }
    }
    private EvalueInit _hitPropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hitPropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitPropertyRatio
    {
      get { return _hitPropertyRatio.m_value; }
      set { _hitPropertyRatio.m_value = value; }
    }
    private EvalueInit _magicDefensePropertyRatio = new EvalueInit();
    /// <summary>
    /// Tag 10 still fits in a one-byte key: (10 &lt;&lt; 3) | 0 gives 0x50.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"magicDefensePropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefensePropertyRatio
    {
      get { return _magicDefensePropertyRatio.m_value; }
      set { _magicDefensePropertyRatio.m_value = value; }
    }
    /// <summary>
    /// Defaults to an empty string. It is written after key byte 0x5A (tag 11, wire type 2), then
    /// its length and UTF-8 bytes.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _openLevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"openLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openLevel
    {
      get { return _openLevel.m_value; }
      set { _openLevel.m_value = value; }
    }
    private EvalueInit _scorePropertyRatio = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"scorePropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scorePropertyRatio
    {
      get { return _scorePropertyRatio.m_value; }
      set { _scorePropertyRatio.m_value = value; }
    }
    private EvalueInit _skill = new EvalueInit();
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill
    {
      get { return _skill.m_value; }
      set { _skill.m_value = value; }
    }
    /// <summary>
    /// Tag 15 is the largest field number whose key fits in one byte, here 0x7A for wire type 2.
    /// Entries are appended to this list on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrizeItem> _turnItem = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(15, Name=@"turnItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> turnItem
    {
      get { return _turnItem; }
    }
    /// <summary>
    /// Keeps fields with tags this class does not declare, so they round-trip when a ResCardSoul is
    /// re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
