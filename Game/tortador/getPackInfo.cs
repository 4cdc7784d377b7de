/*
 * Reports one entry by id with two integer time fields, gettime on tag 1 and opentime on tag 3;
 * the type holds values only, and nothing here checks their order or range.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"getPackInfo")]
  public class getPackInfo : global::ProtoBuf.IExtensible
  {
    private int _gettime;
    /// <summary>
    /// The times are plain 32-bit ints, so nothing above 2147483647 fits, and any negative value
    /// costs ten bytes on the wire as a sign-extended varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gettime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gettime
    {
      get { return _gettime; }
      set { _gettime = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _opentime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"opentime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opentime
    {
      get { return _opentime; }
      set { _opentime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
