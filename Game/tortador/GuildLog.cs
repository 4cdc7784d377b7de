/*
 * Holds one log entry as a five-field protobuf message: two name strings and three varint ints
 * under tags 1 to 5.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildLog")]
  public class GuildLog : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ID differs from the id fields of other messages only in case. protobuf-net matches it by tag
    /// 1, so the Name text has no effect on decoding.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// name_1 and name_2 are separate optional strings under tags 2 and 3. Both start empty, so an
    /// entry that sets only one leaves the other as an empty string, not null.
    /// </summary>
    private string _name_1 = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name_1
    {
      get { return _name_1; }
      set { _name_1 = value; }
    }
    private string _name_2 = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name_2
    {
      get { return _name_2; }
      set { _name_2 = value; }
    }
    private int _op;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op
    {
      get { return _op; }
      set { _op = value; }
    }
    /// <summary>
    /// time is a 32-bit varint, so values stay within the int range. A zero time is omitted on
    /// write.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
