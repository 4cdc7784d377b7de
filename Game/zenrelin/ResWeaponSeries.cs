/*
 * Describes one weapon series as a protobuf-net message with an ID, a display level and five text
 * fields, all optional on the wire. The two ints live in EvalueInit objects and are reached only
 * through each property's m_value. The strings start out empty, so a record decoded without them
 * never yields null.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWeaponSeries")]
  public class ResWeaponSeries : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    /// <summary>
    /// TwosComplement is a plain varint, so a small non-negative ID costs one or two bytes and a
    /// negative one costs ten. Because IsRequired is false, protobuf-net leaves a zero value out
    /// when writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _DisplayLevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DisplayLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DisplayLevel
    {
      get { return _DisplayLevel.m_value; }
      set { _DisplayLevel.m_value = value; }
    }
    private string _WeaponName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"WeaponName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string WeaponName
    {
      get { return _WeaponName; }
      set { _WeaponName = value; }
    }
    private string _skill_icon = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skill_icon
    {
      get { return _skill_icon; }
      set { _skill_icon = value; }
    }
    private string _skill_tittle = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skill_tittle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skill_tittle
    {
      get { return _skill_tittle; }
      set { _skill_tittle = value; }
    }
    private string _text1 = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"text1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text1
    {
      get { return _text1; }
      set { _text1 = value; }
    }
    private string _text2 = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"text2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text2
    {
      get { return _text2; }
      set { _text2 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this while reading and writing. The helper builds the store for tags the
    /// contract does not declare only when createIfMissing is true, so a record without such tags
    /// never allocates one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
