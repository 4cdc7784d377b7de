/*
 * Declares a protobuf-net message with the fuller team detail: the leader as a long, the complete
 * members list, and passwd, status and teamID ints. Status and teamID sit under tags 5 and 6
 * instead of the 4 and 5 used by TeamPVETeamAbsInfo, so bytes from one contract cannot be read as
 * the other.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamPVETeamInfo")]
  public class TeamPVETeamInfo : global::ProtoBuf.IExtensible
  {
    private int _difficul;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficul
    {
      get { return _difficul; }
      set { _difficul = value; }
    }
    private long _leader;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter. Deserialization appends each repeated tag-3 entry to
    /// this same list, so code that fills or resets it must use Add or Clear rather than replacing
    /// it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamPVEMember> _members = new global::System.Collections.Generic.List<TeamPVEMember>();
    [global::ProtoBuf.ProtoMember(3, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamPVEMember> members
    {
      get { return _members; }
    }
    /// <summary>
    /// passwd is a plain varint int. Because the member is optional, a missing tag 4 reads back as
    /// 0, so 0 and absent cannot be told apart.
    /// </summary>
    private int _passwd;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"passwd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int passwd
    {
      get { return _passwd; }
      set { _passwd = value; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _teamID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int teamID
    {
      get { return _teamID; }
      set { _teamID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
