/*
 * Carries two integers, round and turn, as a protobuf-net message at field numbers 1 and 2.
 * Serializers read and write them through the public properties. Any wire fields this class does
 * not declare are kept in the extension object, so they survive when the object is sent again.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CurrGWarTurnRound")]
  public class CurrGWarTurnRound : global::ProtoBuf.IExtensible
  {
    private int _round;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private int _turn;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
      get { return _turn; }
      set { _turn = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
