/*
 * Carries one combatant's battle outcome: kills, deaths, assists, credits, scores, ranks, the rid
 * and vip. Members are numbered 1 to 13 in alphabetical order of their names, and existing numbers
 * must stay fixed. Every member is a varint that is omitted at 0, so a result of all zeros
 * serializes to an empty message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleResultInfo")]
  public class BattleResultInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A negative value, such as a credit loss, is sign-extended and costs ten bytes on the wire.
    /// </summary>
    private int _add_credit;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_credit
    {
      get { return _add_credit; }
      set { _add_credit = value; }
    }
    private int _assist;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"assist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int assist
    {
      get { return _assist; }
      set { _assist = value; }
    }
    private int _dead;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dead
    {
      get { return _dead; }
      set { _dead = value; }
    }
    private int _fight_score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_score
    {
      get { return _fight_score; }
      set { _fight_score = value; }
    }
    /// <summary>
    /// With a value of 90, this field is written as the tag 0x28 followed by the single byte 0x5A.
    /// </summary>
    private int _fight_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_time
    {
      get { return _fight_time; }
      set { _fight_time = value; }
    }
    private int _first_credit;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"first_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_credit
    {
      get { return _first_credit; }
      set { _first_credit = value; }
    }
    private int _kill;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill
    {
      get { return _kill; }
      set { _kill = value; }
    }
    /// <summary>
    /// The pairs new_rank and new_rank_score, and rank_score and score, are separate fields, and
    /// nothing here keeps them consistent with each other.
    /// </summary>
    private int _new_rank;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"new_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_rank
    {
      get { return _new_rank; }
      set { _new_rank = value; }
    }
    private int _new_rank_score;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"new_rank_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_rank_score
    {
      get { return _new_rank_score; }
      set { _new_rank_score = value; }
    }
    private int _rank_score;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rank_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_score
    {
      get { return _rank_score; }
      set { _rank_score = value; }
    }
    /// <summary>
    /// The only 64-bit member is rid; the others are 32-bit ints and are truncated if larger values
    /// are cast into them.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// As field 13 it still fits a one-byte tag, 13 &lt;&lt; 3 = 104.
    /// </summary>
    private int _vip;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
