/*
 * Protobuf message with a 64-bit winner (field 1) and an int reason (field 2).
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeResult")]
    public class SCChanllengeResult : global::ProtoBuf.IExtensible
    {
        private long _winner;
        /// <summary>
        /// Unlike winner in SCBattleResultPush, which is an int, this winner is a long, so one
        /// cannot be copied into the other without a narrowing cast.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long winner
        {
            get { return _winner; }
            set { _winner = value; }
        }
        private int _reason;
        /// <summary>
        /// reason keeps 0 when field 2 is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
