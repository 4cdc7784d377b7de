/*
 * Holds five int values, fall_times, maxNum, nexttime, num and times, on protobuf-net tags 1 to 5.
 * Nothing here relates num to maxNum or advances nexttime; the class only stores and transfers the
 * values it is given.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Power")]
  public class Power : global::ProtoBuf.IExtensible
  {
    private int _fall_times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fall_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fall_times
    {
      get { return _fall_times; }
      set { _fall_times = value; }
    }
    private int _maxNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxNum
    {
      get { return _maxNum; }
      set { _maxNum = value; }
    }
    private int _nexttime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nexttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nexttime
    {
      get { return _nexttime; }
      set { _nexttime = value; }
    }
    /// <summary>
    /// Can be set above maxNum or below zero, because no clamping is done here.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _times;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    /// <summary>
    /// Stays null until the library needs to store an unknown field or a caller asks with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
