/*
 * Describes one fishing task entry as protobuf fields 1 to 8. Integers Describe, ID, itemid, num
 * and quality are held in EvalueInit wrappers, and strings fishicon and name start as empty. Field
 * 4 is a repeated list of PrizeItem messages. Describe is an integer, not text, and every property
 * only passes values through without checking them.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FishTask")]
  public class FishTask : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Describe is field 1 and ID is field 2 because the tags follow the name order, so ID is not
    /// the leading field on the wire.
    /// </summary>
    private EvalueInit _Describe = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Describe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Describe
    {
      get { return _Describe.m_value; }
      set { _Describe.m_value = value; }
    }
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _fishicon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fishicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fishicon
    {
      get { return _fishicon; }
      set { _fishicon = value; }
    }
    /// <summary>
    /// Read-only list filled in place. protobuf-net appends decoded PrizeItem entries, so
    /// deserializing into a reused instance collects entries from both messages.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrizeItem> _item = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> item
    {
      get { return _item; }
    }
    /// <summary>
    /// itemid (field 5) and num (field 7) are independent integers. Nothing here ties num to itemid
    /// or bounds it, so 0 or negative counts are stored unchanged.
    /// </summary>
    private EvalueInit _itemid = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid.m_value; }
      set { _itemid.m_value = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
