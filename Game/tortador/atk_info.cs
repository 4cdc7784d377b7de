/*
 * Declares a protobuf-net message of attack values: three ints under tags 1 to 3 and a list_atk
 * list of ints under tag 4.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"atk_info")]
  public class atk_info : global::ProtoBuf.IExtensible
  {
    private int _base_atk;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int base_atk
    {
      get { return _base_atk; }
      set { _base_atk = value; }
    }
    /// <summary>
    /// buff_atk_per and buff_atk_value are stored separately, and the class never combines them
    /// with base_atk or with list_atk.
    /// </summary>
    private int _buff_atk_per;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_atk_per", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_atk_per
    {
      get { return _buff_atk_per; }
      set { _buff_atk_per = value; }
    }
    private int _buff_atk_value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buff_atk_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_atk_value
    {
      get { return _buff_atk_value; }
      set { _buff_atk_value = value; }
    }
    /// <summary>
    /// list_atk is written unpacked, one varint entry per element. An element of -1 takes 10 bytes
    /// because TwosComplement sign-extends negatives to 64 bits.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _list_atk = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"list_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> list_atk
    {
      get { return _list_atk; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
