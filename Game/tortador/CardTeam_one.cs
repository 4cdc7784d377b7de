/*
 * Groups member ints under a team_id, with members as repeated field 1 and team_id as field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardTeam_one")]
  public class CardTeam_one : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The ints are repeated and unpacked, so members {3, 7} become 08 03 08 07. The class does not
    /// check for duplicates or order, and it keeps the list getter-only so it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _members = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> members
    {
      get { return _members; }
    }
    private int _team_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int team_id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
