/*
 * Wraps a repeated list of PrivateChatTranslateCacheItem entries on protobuf-net tag 1, so the
 * whole collection serializes as one message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivateChatTranslateCache")]
  public class PrivateChatTranslateCache : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A plain list: nothing here prevents two items with the same src, and a lookup must scan it.
    /// Order is kept as written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PrivateChatTranslateCacheItem> _cacheList = new global::System.Collections.Generic.List<PrivateChatTranslateCacheItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cacheList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PrivateChatTranslateCacheItem> cacheList
    {
      get { return _cacheList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
