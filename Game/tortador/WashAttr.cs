/*
 * Declares a protobuf-net message for the entries of UEquip.wash_attr. It holds a locked flag, a
 * name and two pairs of star and value ints: the plain pair under tags 3 and 4 and the wash_ pair
 * under tags 5 and 6.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WashAttr")]
  public class WashAttr : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// locked is a bool; false and a missing tag 1 read back the same.
    /// </summary>
    private bool _locked;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"locked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool locked
    {
      get { return _locked; }
      set { _locked = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _star;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// The property is named value, but inside its setter value still means the implicit incoming
    /// argument, so _value = value stores the new number.
    /// </summary>
    private int _value;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private int _wash_star;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wash_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wash_star
    {
      get { return _wash_star; }
      set { _wash_star = value; }
    }
    private int _wash_value;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wash_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wash_value
    {
      get { return _wash_value; }
      set { _wash_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
