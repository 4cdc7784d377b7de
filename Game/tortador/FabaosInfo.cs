/*
 * Aggregates cur_dress, ishide and total_fight with two repeated lists: FabaoInfo entries at tag 2
 * and FabaoSysFollows entries at tag 4. Both lists are read-only references filled in place during
 * deserialization, so consumers enumerate or change them but never assign new ones. Scalar fields
 * left out of the payload decode as 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FabaosInfo")]
  public class FabaosInfo : global::ProtoBuf.IExtensible
  {
    private int _cur_dress;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cur_dress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_dress
    {
      get { return _cur_dress; }
      set { _cur_dress = value; }
    }
    private readonly global::System.Collections.Generic.List<FabaoInfo> _fabaos = new global::System.Collections.Generic.List<FabaoInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"fabaos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FabaoInfo> fabaos
    {
      get { return _fabaos; }
    }
    /// <summary>
    /// ishide is declared as an int, not a bool, so values other than 0 and 1 pass through
    /// unchanged.
    /// </summary>
    private int _ishide;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ishide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ishide
    {
      get { return _ishide; }
      set { _ishide = value; }
    }
    private readonly global::System.Collections.Generic.List<tortador.FabaoSysFollows> _sys_info = new global::System.Collections.Generic.List<tortador.FabaoSysFollows>();
    [global::ProtoBuf.ProtoMember(4, Name=@"sys_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<tortador.FabaoSysFollows> sys_info
    {
      get { return _sys_info; }
    }
    /// <summary>
    /// total_fight is stored as sent. Nothing here sums fight across the fabaos list, so this value
    /// can differ from that sum.
    /// </summary>
    private int _total_fight;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_fight
    {
      get { return _total_fight; }
      set { _total_fight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
