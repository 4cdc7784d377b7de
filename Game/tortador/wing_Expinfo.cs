/*
 * Holds two integers, baoji and exp, as protobuf fields 1 and 2. Both start at 0 and stay 0 when
 * the incoming data lacks the field, so an explicit 0 and an absent field read the same.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wing_Expinfo")]
  public class wing_Expinfo : global::ProtoBuf.IExtensible
  {
    private int _baoji;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int baoji
    {
      get { return _baoji; }
      set { _baoji = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Lazily created store for unrecognised tags, reached only through the explicit IExtensible
    /// implementation below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
