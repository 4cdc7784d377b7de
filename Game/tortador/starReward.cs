/*
 * Holds one reward entry as a protobuf message. It has three integers (curr, status and typeID) in
 * fields 1, 3 and 4, and a nested CSItem message in field 2, all serialized by protobuf-net
 * through the attributes. Each property only passes values to and from its backing field. Tag
 * numbers 1 to 4, not the property names, identify the fields on the wire, so renaming is harmless
 * but renumbering breaks old data.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"starReward")]
  public class starReward : global::ProtoBuf.IExtensible
  {
    private int _curr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curr
    {
      get { return _curr; }
      set { _curr = value; }
    }
    /// <summary>
    /// Not pre-created, unlike the integers: items stays null until assigned or read from data that
    /// carries field 2, so readers must check it before use.
    /// </summary>
    private CSItem _items;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSItem items
    {
      get { return _items; }
      set { _items = value; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _typeID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
