/*
 * Carries one chat message: the text, the sender and receiver as nested PlayerData messages, a
 * time and type, and optional voice bytes with their length and time. Fields 1 to 8 follow
 * alphabetical name order. The string starts empty and the references start null, so code that
 * reads receiver, sender or voice must allow for null when those fields were not sent.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatMessageClient")]
  public class ChatMessageClient : global::ProtoBuf.IExtensible
  {
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private PlayerData _receiver;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"receiver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlayerData receiver
    {
      get { return _receiver; }
      set { _receiver = value; }
    }
    private PlayerData _sender;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlayerData sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
    /// <summary>
    /// This is an int, not a long, so a value wider than 32 bits cannot be carried here.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Raw bytes, written unchanged as one length-delimited field under tag 0x32. This stays null
    /// when the field is absent.
    /// </summary>
    private byte[] _voice;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// Nothing here ties voice_length to voice.Length, so a sender has to set both to keep them
    /// consistent.
    /// </summary>
    private int _voice_length;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int voice_length
    {
      get { return _voice_length; }
      set { _voice_length = value; }
    }
    private int _voice_time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int voice_time
    {
      get { return _voice_time; }
      set { _voice_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
