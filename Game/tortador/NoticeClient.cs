/*
 * Notice payload as a protobuf-net message: int type and seq fields on tags 4 and 2, plus lists of
 * longs (tag 1) and strings (tag 3). Both lists are read-only and never null, and unknown fields
 * are kept in the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NoticeClient")]
  public class NoticeClient : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unpacked, so each long carries its own key byte 8. For example, the list [5, 300] encodes as
    /// 08 05 08 AC 02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _ints = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> ints
    {
      get { return _ints; }
    }
    private int _seq;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    /// <summary>
    /// Each string is a separate length-delimited entry under key (3&lt;&lt;3)|2 = 26 and is kept
    /// in arrival order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _strs = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"strs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> strs
    {
      get { return _strs; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
