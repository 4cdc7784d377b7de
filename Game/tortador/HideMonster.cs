/*
 * Carries three ints, batch, id and pass, as a protobuf-net message on tags 1, 2 and 3, each a
 * plain varint. Any unrecognized fields are kept in an extension object, so they survive a read
 * followed by a rewrite.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HideMonster")]
  public class HideMonster : global::ProtoBuf.IExtensible
  {
    private int _batch;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int batch
    {
      get { return _batch; }
      set { _batch = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _pass;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pass
    {
      get { return _pass; }
      set { _pass = value; }
    }
    /// <summary>
    /// The library creates this lazily, only when asked with createIfMissing true, so it stays null
    /// for messages that arrive with no unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
