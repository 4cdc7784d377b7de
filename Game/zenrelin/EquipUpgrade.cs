/*
 * Describes one equipment upgrade row as twelve integer protobuf fields: an ID, a level, a cost,
 * an exp value, a score and seven combat stats. Each field is stored in its own EvalueInit created
 * with the object and exposed as an int through m_value. All twelve therefore default to 0, and a
 * message that omits one leaves it at 0. Tags 1 to 12 follow the alphabetical order of the names.
 * A new field must take tag 13 or above rather than a slot in that order, because existing tags
 * must keep their numbers for older data to read correctly.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipUpgrade")]
  public class EquipUpgrade : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// attack, crit, defense, dodge, hit, hp and magicDefense are plain stored numbers. The class
    /// does no arithmetic or range check on them, and a negative value is kept as given and encodes
    /// as a ten-byte varint.
    /// </summary>
    private EvalueInit _attack = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    /// <summary>
    /// cost, exp and score are separate fields. Nothing here derives one from another or from
    /// level.
    /// </summary>
    private EvalueInit _cost = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost.m_value; }
      set { _cost.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _exp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _hp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp.m_value; }
      set { _hp.m_value = value; }
    }
    /// <summary>
    /// Field 10 sits between hp and magicDefense only because of the name order. It has no
    /// dependency on the fields around it.
    /// </summary>
    private EvalueInit _level = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
