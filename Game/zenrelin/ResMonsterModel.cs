/*
 * Defines monster stat rows as protobuf-net messages, keyed by a three-part id of quality, level
 * and mainland difficulty. The key class overrides Equals and GetHashCode on those three ints, so
 * keys built separately with equal values match in hashed collections. ResMonsterModel carries
 * that key as tag 1, followed by integer stats each held in an EvalueInit and accessed through
 * m_value. Both classes keep an extension object for fields outside their contract.
 */
using ProtoBuf;

namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMosterModelID")]
  public class ResMosterModelID : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Parameterless constructor gives the serializer an instance to fill from the stream.
    /// </summary>
    public ResMosterModelID()
    {
    }
    private EvalueInit _quality = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _level = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private EvalueInit _mainlandDifficulty = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mainlandDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainlandDifficulty
    {
      get { return _mainlandDifficulty.m_value; }
      set { _mainlandDifficulty.m_value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Takes level first although tag 1 is quality, so callers must pass level, quality, difficulty
    /// in that order; swapping the first two builds a different key.
    /// </summary>
    public ResMosterModelID(int level_, int quality_, int diffcult_)
    {
        level = level_;
        quality = quality_;
        mainlandDifficulty = diffcult_;
    }

    public override int GetHashCode()
    {
        // Packs the key into decimal slots: level 5, quality 3, difficulty 2 give 50302. Quality
        // or difficulty of 100 or more spills into the next slot, so different keys can share a
        // hash, which Equals still separates; level values beyond 214748 push the result past int
        // range and it wraps.
        return level * 10000 + quality * 100 + mainlandDifficulty;
    }

    /// <summary>
    /// All three fields must match; obj is dereferenced directly, so it must be non-null, which the
    /// object overload ensures before calling here.
    /// </summary>
    public bool Equals(ResMosterModelID obj)
    {
        return (obj.level == level) && (obj.quality == quality) && (obj.mainlandDifficulty == mainlandDifficulty);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        // The as cast yields null for any other type, so such comparisons return false.
        ResMosterModelID r = obj as ResMosterModelID;
        if (r == null) return false;

        return Equals(r);
    }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMonsterModel")]
  public class ResMonsterModel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The key has no initializer, so it stays null until assigned or deserialized.
    /// </summary>
    private ResMosterModelID _ID;		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResMosterModelID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// 32-bit here, unlike ResMonster.maxHP, which is a long.
    /// </summary>
    private EvalueInit _maxHP = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _attackSpeed = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackSpeed
    {
      get { return _attackSpeed.m_value; }
      set { _attackSpeed.m_value = value; }
    }
    private EvalueInit _moveSpeed = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeed
    {
      get { return _moveSpeed.m_value; }
      set { _moveSpeed.m_value = value; }
    }
    private EvalueInit _angerC = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"angerC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angerC
    {
      get { return _angerC.m_value; }
      set { _angerC.m_value = value; }
    }
    private EvalueInit _PABodyValue = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"PABodyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PABodyValue
    {
      get { return _PABodyValue.m_value; }
      set { _PABodyValue.m_value = value; }
    }
    private EvalueInit _angerbegin = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"angerbegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angerbegin
    {
      get { return _angerbegin.m_value; }
      set { _angerbegin.m_value = value; }
    }
    private EvalueInit _deadtime = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"deadtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deadtime
    {
      get { return _deadtime.m_value; }
      set { _deadtime.m_value = value; }
    }
    private EvalueInit _angertime = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"angertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angertime
    {
      get { return _angertime.m_value; }
      set { _angertime.m_value = value; }
    }
    /// <summary>
    /// Per-instance store for fields outside this contract, created only when GetExtensionObject is
    /// asked to with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
