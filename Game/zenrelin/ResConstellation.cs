/*
 * Models one protobuf record named ResConstellation: integer ID, expc, quality and spiritc, plus
 * icon, model and name strings, each bound to the tag in its attribute.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellation")]
  public class ResConstellation : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Integers live in the m_value of an EvalueInit built here. Setters write into that object
    /// rather than replacing it.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// TwosComplement gives a plain varint: an expc of 1000 is key 0x10 followed by 0xE8 0x07.
    /// </summary>
    private EvalueInit _expc = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expc
    {
      get { return _expc.m_value; }
      set { _expc.m_value = value; }
    }
    /// <summary>
    /// The three string fields start empty, so a record lacking tags 3, 4 or 5 still returns
    /// non-null text.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Written after key byte 0x22 (tag 4, wire type 2), then its length and UTF-8 bytes.
    /// </summary>
    private string _model = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    /// <summary>
    /// Tag 7 encodes as key byte 0x38. Negative values take ten bytes under this format.
    /// </summary>
    private EvalueInit _spiritc = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"spiritc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spiritc
    {
      get { return _spiritc.m_value; }
      set { _spiritc.m_value = value; }
    }
    /// <summary>
    /// Retains fields with undeclared tags so they are not lost when the record is written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
