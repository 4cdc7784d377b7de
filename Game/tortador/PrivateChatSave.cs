/*
 * Wraps a repeated list of tortador.ChatMessageClient on protobuf-net tag 1, so a set of messages
 * can be serialized as one message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivateChatSave")]
  public class PrivateChatSave : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the object and never replaced. Items are appended in read order, and an empty
    /// list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<tortador.ChatMessageClient> _record_private = new global::System.Collections.Generic.List<tortador.ChatMessageClient>();
    [global::ProtoBuf.ProtoMember(1, Name=@"record_private", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<tortador.ChatMessageClient> record_private
    {
      get { return _record_private; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
