/*
 * Bundles an Opponent message and a DetailInfo message with a 64-bit rid, at tags 1, 2 and 3. The
 * two nested members are written length-prefixed and stay null when the payload leaves them out,
 * so readers must check them before use.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpeditionOpponent")]
  public class ExpeditionOpponent : global::ProtoBuf.IExtensible
  {
    private Opponent _basicInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }
    private DetailInfo _detailInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }
    /// <summary>
    /// rid is a long, so values beyond the int range make the round trip without truncation.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
