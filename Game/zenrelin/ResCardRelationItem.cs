/*
 * Models one protobuf record named ResCardRelationItem: an integer ID, two integer lists (card and
 * level), a name and three further integers, each bound to the tag in its attribute.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardRelationItem")]
  public class ResCardRelationItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Scalar integers are stored in the m_value of an EvalueInit, while the two lists below hold
    /// ordinary ints.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Repeated field 2, not packed: each element gets its own key byte, so card values [7, 9] are
    /// written as 0x10 0x07 0x10 0x09.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _card = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> card
    {
      get { return _card; }
    }
    /// <summary>
    /// Repeated field 3, encoded like card but with key byte 0x18. Nothing in this class ties its
    /// length to card's, and each list is decoded on its own.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _level = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> level
    {
      get { return _level; }
    }
    /// <summary>
    /// Starts as an empty string, so the getter returns non-null until null is assigned explicitly.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private EvalueInit _playerlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playerlevel
    {
      get { return _playerlevel.m_value; }
      set { _playerlevel.m_value = value; }
    }
    private EvalueInit _property = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"property", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int property
    {
      get { return _property.m_value; }
      set { _property.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    /// <summary>
    /// Stores fields with unknown tags from the stream so they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
