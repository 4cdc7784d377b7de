/*
 * Holds one entry as a three-field protobuf message: an int harm, a name string and a 64-bit rid.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossHarmRankItem")]
  public class GuildBossHarmRankItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// harm is a 32-bit int, so totals above 2147483647 cannot be stored here. GuildMapRecord, by
    /// contrast, has a long damage64 field beside its int damage.
    /// </summary>
    private int _harm;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int harm
    {
      get { return _harm; }
      set { _harm = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Tag 3 is a varint long. Changing the tag number would stop this field from decoding in
    /// messages from peers that still use tag 3.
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
