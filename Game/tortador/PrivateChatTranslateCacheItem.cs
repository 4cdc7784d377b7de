/*
 * Pairs a src string with a dest string as protobuf-net tags 1 and 2, forming one entry of
 * PrivateChatTranslateCache.cacheList.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivateChatTranslateCacheItem")]
  public class PrivateChatTranslateCacheItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both strings are initialized, so a new item, or one read without tags 1 or 2, yields
    /// non-null values unless a caller assigns null.
    /// </summary>
    private string _src = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"src", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string src
    {
      get { return _src; }
      set { _src = value; }
    }
    private string _dest = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dest
    {
      get { return _dest; }
      set { _dest = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
