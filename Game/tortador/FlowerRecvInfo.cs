/*
 * Records one received entry with avatar, flower_id, name, rebase, rid and time at tags 1 to 6.
 * The ints and the long rid are varints. name is a length-prefixed UTF-8 string that starts as the
 * empty string, so an omitted name reads as empty rather than null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlowerRecvInfo")]
  public class FlowerRecvInfo : global::ProtoBuf.IExtensible
  {
    private int _avatar;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _flower_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flower_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }
    /// <summary>
    /// name is initialized to the empty string, so newly built or decoded instances never hold null
    /// unless a caller assigns it.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _rebase;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rebase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rebase
    {
      get { return _rebase; }
      set { _rebase = value; }
    }
    /// <summary>
    /// rid is a long, unlike the int fields around it, so it keeps 64-bit values intact across the
    /// wire.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
