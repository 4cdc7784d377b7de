/*
 * Wraps a repeated field of GWarDuelGroup submessages under tag 1, so a turn pair can carry any
 * number of groups, including none.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelTurnPair")]
  public class GWarDuelTurnPair : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and is never replaced. protobuf-net adds decoded groups to this
    /// same instance, so callers add or clear items rather than assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelGroup> _groups = new global::System.Collections.Generic.List<GWarDuelGroup>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelGroup> groups
    {
      get { return _groups; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
