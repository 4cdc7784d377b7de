/*
 * Describes one pet skill as a protobuf-net message. It has an ID and quality in EvalueInit
 * holders, three strings, and a repeated int buff at tag 2. Missing strings decode as "" and a
 * missing buff list stays empty, because the initializers run before decoding.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetSkill")]
  public class ResPetSkill : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Written unpacked, so each buff entry gets its own key. For example, [5, 7] encodes as key
    /// 0x10, 5, key 0x10, 7, which is four bytes. The list only grows through Add or decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buff = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buff
    {
      get { return _buff; }
    }
    /// <summary>
    /// describ, icon and name are length-prefixed UTF-8 strings with one-byte keys, since their
    /// tags are below 16.
    /// </summary>
    private string _describ = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"describ", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describ
    {
      get { return _describ; }
      set { _describ = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
