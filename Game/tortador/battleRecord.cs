/*
 * Declares a protobuf-net message of eleven optional fields: ten varint ints and the opponentName
 * string. The opp_ and opponent fields sit under tags 2 to 6, while owncardid and the unprefixed
 * counters sit under other tags.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"battleRecord")]
  public class battleRecord : global::ProtoBuf.IExtensible
  {
    private int _hp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _opp_adv_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"opp_adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opp_adv_level
    {
      get { return _opp_adv_level; }
      set { _opp_adv_level = value; }
    }
    private int _opp_jiang_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"opp_jiang_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opp_jiang_type
    {
      get { return _opp_jiang_type; }
      set { _opp_jiang_type = value; }
    }
    /// <summary>
    /// opp_succ_num at tag 4 and succ_num at tag 10 are separate counters; swapping their tags
    /// would silently exchange the values between peers.
    /// </summary>
    private int _opp_succ_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"opp_succ_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opp_succ_num
    {
      get { return _opp_succ_num; }
      set { _opp_succ_num = value; }
    }
    /// <summary>
    /// opponentName starts as "", so a record missing tag 5 still yields a non-null string.
    /// </summary>
    private string _opponentName = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"opponentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string opponentName
    {
      get { return _opponentName; }
      set { _opponentName = value; }
    }
    private int _opponentcardid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"opponentcardid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opponentcardid
    {
      get { return _opponentcardid; }
      set { _opponentcardid = value; }
    }
    private int _owncardid;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"owncardid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int owncardid
    {
      get { return _owncardid; }
      set { _owncardid = value; }
    }
    private int _point;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int point
    {
      get { return _point; }
      set { _point = value; }
    }
    /// <summary>
    /// seq is only carried here; nothing in the class orders or validates records by it.
    /// </summary>
    private int _seq;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private int _succ_num;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"succ_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int succ_num
    {
      get { return _succ_num; }
      set { _succ_num = value; }
    }
    /// <summary>
    /// textID's key is (11 &lt;&lt; 3) | 0 = 88, a single byte. Tags up to 15 keep one-byte keys,
    /// so each field added beyond tag 15 costs an extra key byte.
    /// </summary>
    private int _textID;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"textID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int textID
    {
      get { return _textID; }
      set { _textID = value; }
    }
    /// <summary>
    /// Unknown tags read from a peer are kept here and written back when the record is
    /// re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
