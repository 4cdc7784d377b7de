/*
 * Describes one entry by id, with a cost and a list of entries of type CSItem, the strings icon
 * and maintitle, and the integers timeout and value, on protobuf tags 1 to 7. Each CSItem is
 * written as a length-delimited sub-message, so the whole entry serializes in one pass. cost is a
 * reference that may stay null, while item is always a list.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"packInfo")]
  public class packInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net leaves a null cost out of the output, and reading a payload without tag 1
    /// leaves it null, so callers must check it before use.
    /// </summary>
    private CSItem _cost;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSItem cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Read-only and created once; each CSItem is sent as its own tag-4 entry, and deserialization
    /// appends to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSItem> _item = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> item
    {
      get { return _item; }
    }
    private string _maintitle = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maintitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string maintitle
    {
      get { return _maintitle; }
      set { _maintitle = value; }
    }
    private int _timeout;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }
    private int _value;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
