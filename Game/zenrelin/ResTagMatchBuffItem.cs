/*
 * Holds one buff rule as a protobuf-net message. It has four ints (ID, cond_1, cond_2, type) at
 * tags 1 to 4, each in its own EvalueInit holder and written as a varint. Nothing in this class
 * checks or combines the values.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTagMatchBuffItem")]
  public class ResTagMatchBuffItem : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// cond_1 and cond_2 are independent fields with tags 2 and 3. Reordering the properties in
    /// source is harmless, but changing their tag numbers would swap them in existing data.
    /// </summary>
    private EvalueInit _cond_1 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cond_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cond_1
    {
      get { return _cond_1.m_value; }
      set { _cond_1.m_value = value; }
    }
    private EvalueInit _cond_2 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cond_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cond_2
    {
      get { return _cond_2.m_value; }
      set { _cond_2.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// Preserves undeclared tags across a decode and re-encode. The holder is created only when
    /// GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
