/*
 * Declares a protobuf-net message that bundles a nested Opponent and a nested DetailInfo, lists of
 * ChanllengeCounter and BattleStatus messages, and scalar index, is_ready, team and zname fields.
 * The nested members stay null when their tags are absent. The two lists start empty and are
 * filled by appending.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitDetailInfo")]
  public class UnitDetailInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// basicInfo and detailInfo are reference types that default to null, so code reading a
    /// received message must check them before use.
    /// </summary>
    private Opponent _basicInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }
    /// <summary>
    /// counter and status are readonly lists without setters. A received message appends entries in
    /// the order they appear in the stream, and callers change the lists in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeCounter> _counter = new global::System.Collections.Generic.List<ChanllengeCounter>();
    [global::ProtoBuf.ProtoMember(2, Name=@"counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChanllengeCounter> counter
    {
      get { return _counter; }
    }
    private DetailInfo _detailInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }
    private int _index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// is_ready is a bool written as a varint 0 or 1; false and absent both read back as false.
    /// </summary>
    private bool _is_ready;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_ready
    {
      get { return _is_ready; }
      set { _is_ready = value; }
    }
    private readonly global::System.Collections.Generic.List<BattleStatus> _status = new global::System.Collections.Generic.List<BattleStatus>();
    [global::ProtoBuf.ProtoMember(6, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleStatus> status
    {
      get { return _status; }
    }
    /// <summary>
    /// team is a plain int; the class doesn't limit which values it can hold.
    /// </summary>
    private int _team;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int team
    {
      get { return _team; }
      set { _team = value; }
    }
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
