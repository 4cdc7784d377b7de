/*
 * Wraps a single DirServerLoad value under field 1. Unknown fields are kept in the extension
 * store, and an absent load field leaves the member at its default.
 */
namespace lorlano
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DirServerStat")]
  public class DirServerStat : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// On the wire this is field 1 and is encoded with TwosComplement.
    /// </summary>
    private DirServerLoad _load;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DirServerLoad load
    {
      get { return _load; }
      set { _load = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
