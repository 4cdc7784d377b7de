/*
 * Models one protobuf record named ResBannedChatWordsItem, pairing an integer ID at tag 1 with a
 * content string at tag 2.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBannedChatWordsItem")]
  public class ResBannedChatWordsItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The ID value is held in the m_value of this EvalueInit rather than in a plain int field.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Starts empty rather than null. It is sent after key byte 0x12 (tag 2, wire type 2), then its
    /// UTF-8 byte length and bytes.
    /// </summary>
    private string _content = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
