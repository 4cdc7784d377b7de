/*
 * Declares a protobuf-net message that carries a compact team summary: four varint ints plus one
 * nested TeamPVEMember for the leader, all read and written by tag number rather than by property
 * name.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamPVETeamAbsInfo")]
  public class TeamPVETeamAbsInfo : global::ProtoBuf.IExtensible
  {
    private int _difficul;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficul
    {
      get { return _difficul; }
      set { _difficul = value; }
    }
    /// <summary>
    /// The leader is a nested message written length-delimited under tag 2. When the field is null
    /// the serializer writes nothing for it, so code reading a received message must handle a null
    /// leader.
    /// </summary>
    private TeamPVEMember _leader;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TeamPVEMember leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    /// <summary>
    /// memberNum is only a count: unlike TeamPVETeamInfo, no member list travels with it, so
    /// nothing in this class ties the number to actual members.
    /// </summary>
    private int _memberNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberNum
    {
      get { return _memberNum; }
      set { _memberNum = value; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _teamID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
