/*
 * Describes one wing entry as a protobuf-net message with twenty tags: a ResWingID key, twelve
 * ints, one float, five strings and a repeated int field. Each number sits in an EvalueInit or
 * EvalueFloat object and is reached only through its property's m_value. The strings start out
 * empty, and the int list is created with the object and filled in place. Tags the contract lacks
 * are kept in the extension object, so writing out a decoded item keeps them.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWingItem")]
  public class ResWingItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This field has no initializer, so an item decoded without tag 1 has a null ID, and a null ID
    /// is left out when writing. Code that uses it as a key has to check for null first.
    /// </summary>
    private ResWingID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResWingID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Tags 2 to 20 follow the alphabetical order of the member names, but the wire matches on the
    /// numbers alone. A new field therefore needs an unused number, and the existing numbers must
    /// stay as they are to read stored data.
    /// </summary>
    private EvalueInit _attack = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    /// <summary>
    /// Without IsPacked, protobuf-net writes each entry with its own tag 3. Reading appends to this
    /// list, so merging into a used item adds to the IDs that are already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buffid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffid
    {
      get { return _buffid; }
    }
    private EvalueInit _costid = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costid
    {
      get { return _costid.m_value; }
      set { _costid.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private string _describe = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    private EvalueInit _dodge = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _hp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp.m_value; }
      set { _hp.m_value = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _icon0 = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"icon0", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon0
    {
      get { return _icon0; }
      set { _icon0 = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueFloat _malescolacofe = new EvalueFloat();
    /// <summary>
    /// FixedSize stores the float in four bytes whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"malescolacofe", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float malescolacofe
    {
      get { return _malescolacofe.m_value; }
      set { _malescolacofe.m_value = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Like the other optional ints, a zero here is not written. It reads back as the value a new
    /// EvalueInit starts with, so zero and absent cannot be told apart.
    /// </summary>
    private EvalueInit _needexp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"needexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needexp
    {
      get { return _needexp.m_value; }
      set { _needexp.m_value = value; }
    }
    private EvalueInit _neednum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"neednum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int neednum
    {
      get { return _neednum.m_value; }
      set { _neednum.m_value = value; }
    }
    /// <summary>
    /// Tag 18 is separate from ID.quality, and no code here keeps the two equal.
    /// </summary>
    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private string _wingmodel = "";
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"wingmodel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string wingmodel
    {
      get { return _wingmodel; }
      set { _wingmodel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The extension store starts out null and is created on the first request that passes
    /// createIfMissing as true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
