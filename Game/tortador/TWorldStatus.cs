/*
 * Holds floor and score as ints under tags 1 and 2 and skip_name as a string under tag 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TWorldStatus")]
  public class TWorldStatus : global::ProtoBuf.IExtensible
  {
    private int _floor;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int floor
    {
      get { return _floor; }
      set { _floor = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// skip_name starts as "", so a status without tag 3 reads as an empty string; with floor and
    /// score at 0 too, an empty buffer decodes to a status with every field at its default.
    /// </summary>
    private string _skip_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skip_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skip_name
    {
      get { return _skip_name; }
      set { _skip_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
