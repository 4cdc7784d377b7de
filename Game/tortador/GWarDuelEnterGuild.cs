/*
 * Carries name, score and zname at tags 1 to 3: two length-prefixed strings initialized to empty
 * and one varint int. A payload that omits a string leaves it empty rather than null, and an
 * omitted score reads as 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelEnterGuild")]
  public class GWarDuelEnterGuild : global::ProtoBuf.IExtensible
  {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// score is signed and varint-encoded, so a negative score is allowed here but takes ten bytes
    /// on the wire.
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
