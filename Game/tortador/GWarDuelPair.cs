/*
 * Describes one pairing with a black side and a red side, each as an int id plus name and zname
 * strings. Black occupies tags 1 to 3 and red occupies tags 4 to 6 in the same order, so the two
 * sides are symmetric on the wire. GWarDuelGroup holds a list of these pairs.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelPair")]
  public class GWarDuelPair : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// black and red hold ints. A side left out of the payload reads as 0, with its name and zname
    /// empty.
    /// </summary>
    private int _black;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"black", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int black
    {
      get { return _black; }
      set { _black = value; }
    }
    private string _black_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"black_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string black_name
    {
      get { return _black_name; }
      set { _black_name = value; }
    }
    private string _black_zname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"black_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string black_zname
    {
      get { return _black_zname; }
      set { _black_zname = value; }
    }
    private int _red;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"red", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int red
    {
      get { return _red; }
      set { _red = value; }
    }
    /// <summary>
    /// All four names default to the empty string, so a missing red_name or black_name reads as
    /// empty rather than null.
    /// </summary>
    private string _red_name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"red_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string red_name
    {
      get { return _red_name; }
      set { _red_name = value; }
    }
    private string _red_zname = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"red_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string red_zname
    {
      get { return _red_zname; }
      set { _red_zname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
