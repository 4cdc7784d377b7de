/*
 * Describes one pet row as a protobuf-net message. It has int stats in EvalueInit holders, string
 * fields, and three repeated fields: model, modelsize and sound. Tags run from 1 to 20 in
 * declaration order. Tags 1 to 15 need a one-byte key on the wire, and tags 16 to 20 need two.
 * Members absent from the input keep their initializers: strings stay "", lists stay empty, and
 * ints keep whatever a fresh EvalueInit holds.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPet")]
  public class ResPet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each int stat reads and writes m_value of its own holder. The holder is never reassigned, so
    /// the property is the only path to the stored number.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    /// <summary>
    /// describe, head and name start as "", so a missing string tag decodes to an empty string and
    /// not null.
    /// </summary>
    private string _describe = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    /// <summary>
    /// dodge is tag 6 here but tag 5 in ResPetModel. Stats with the same name have different
    /// numbers in the two messages, so bytes written for one type cannot be read as the other.
    /// </summary>
    private EvalueInit _dodge = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _equipmentnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equipmentnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipmentnum
    {
      get { return _equipmentnum.m_value; }
      set { _equipmentnum.m_value = value; }
    }
    private string _head = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string head
    {
      get { return _head; }
      set { _head = value; }
    }
    private EvalueInit _hit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    /// <summary>
    /// itermid and itermnum are separate plain ints. Nothing in this class ties one to the other,
    /// so keeping them consistent is up to the data.
    /// </summary>
    private EvalueInit _itermid = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"itermid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itermid
    {
      get { return _itermid.m_value; }
      set { _itermid.m_value = value; }
    }
    private EvalueInit _itermnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"itermnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itermnum
    {
      get { return _itermnum.m_value; }
      set { _itermnum.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _maxHP = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    /// <summary>
    /// Repeated strings, written unpacked: each entry carries its own tag-14 key. The list is
    /// readonly and get-only, so decoding adds to it. A second decode into the same object appends
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _model = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(14, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> model
    {
      get { return _model; }
    }
    /// <summary>
    /// Floats are fixed 32-bit on the wire and not packed here. Each entry costs one key byte (15
    /// &lt;&lt; 3 | 5 = 125) plus four data bytes, so three sizes take 15 bytes. Nothing in this
    /// class ties the count to that of model.
    /// </summary>
    private readonly global::System.Collections.Generic.List<float> _modelsize = new global::System.Collections.Generic.List<float>();
    [global::ProtoBuf.ProtoMember(15, Name=@"modelsize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> modelsize
    {
      get { return _modelsize; }
    }
    /// <summary>
    /// Tag 16 gives the key (16 &lt;&lt; 3) | 2 = 130, which needs two varint bytes. From here on
    /// every field of this message pays one extra byte per key.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    /// <summary>
    /// Like model, this list only grows through Add or decoding. It cannot be replaced, only
    /// cleared or changed in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _sound = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(19, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> sound
    {
      get { return _sound; }
    }
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// Keeps undeclared fields so they survive a decode and re-encode. The method below creates the
    /// holder lazily, only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
