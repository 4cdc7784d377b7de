/*
 * Wraps the gem table as one protobuf message, with each ResGemsItem row carried as an element of
 * the repeated field list under tag 1.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGemsList")]
  public class ResGemsList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created with the object, so it is never null, and deserializing
    /// adds rows to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResGemsItem> _list = new global::System.Collections.Generic.List<ResGemsItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGemsItem> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
