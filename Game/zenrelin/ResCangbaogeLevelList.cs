/*
 * Carries a list of ResCangbaogeLevel records as repeated field 1 of one protobuf message.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaogeLevelList")]
  public class ResCangbaogeLevelList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created once and never replaced. protobuf-net appends decoded levels in stream order, and an
    /// empty list emits nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCangbaogeLevel> _list = new global::System.Collections.Generic.List<ResCangbaogeLevel>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCangbaogeLevel> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
