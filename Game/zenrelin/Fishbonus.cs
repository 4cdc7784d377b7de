/*
 * Pairs a repeated list of PrizeItem messages in field 1 with an integer itemlevel in field 2,
 * held in an EvalueInit. The list is created empty and has no setter, so protobuf-net appends into
 * it. itemlevel defaults to 0 when the message omits it.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Fishbonus")]
  public class Fishbonus : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<PrizeItem> _item = new global::System.Collections.Generic.List<PrizeItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrizeItem> item
    {
      get { return _item; }
    }
    private EvalueInit _itemlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemlevel
    {
      get { return _itemlevel.m_value; }
      set { _itemlevel.m_value = value; }
    }
    /// <summary>
    /// Lazily created store for fields with undeclared tags, so they survive a read followed by a
    /// rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
