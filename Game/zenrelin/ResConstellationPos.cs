/*
 * Carries one row of the ResConstellationPos table as a protobuf-net contract: an integer ID under
 * tag 1, and two repeated integer fields, x and y, under tags 2 and 3.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationPos")]
  public class ResConstellationPos : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// x and y are get-only lists that the serializer adds into. Nothing here keeps them the same
    /// length, so code that pairs x[i] with y[i] must check both counts.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _x = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> x
    {
      get { return _x; }
    }
    private readonly global::System.Collections.Generic.List<int> _y = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> y
    {
      get { return _y; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
