/*
 * Protobuf message holding two 64-bit varints, boss_hp and time, in fields 1 and 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeSync")]
    public class SCGWarSiegeSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An absent boss_hp reads as 0, the same as a real zero.
        /// </summary>
        private long _boss_hp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long boss_hp
        {
            get { return _boss_hp; }
            set { _boss_hp = value; }
        }
        /// <summary>
        /// Stored as a long, and this class fixes no unit or epoch for it. Sender and receiver must
        /// agree on one.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
