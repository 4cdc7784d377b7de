/*
 * Wraps a repeated list of GWarDuelPair messages at tag 1. The list exists from construction and
 * is filled in place on deserialization, so an empty payload yields an empty, non-null list. Pairs
 * keep the order in which they were sent.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelGroup")]
  public class GWarDuelGroup : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<GWarDuelPair> _pairs = new global::System.Collections.Generic.List<GWarDuelPair>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pairs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelPair> pairs
    {
      get { return _pairs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
