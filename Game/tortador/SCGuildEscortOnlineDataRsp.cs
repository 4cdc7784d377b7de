/*
 * SCGuildEscortOnlineDataRsp message of eight optional scalar fields, seven int32 and one bool.
 * They reuse names from SCGuildEscortDataRsp under different tag numbers; for example, is_reward
 * is tag 1 here but tag 8 there. The wire form carries no type name, so each payload must be
 * decoded with the contract it was written with. Any absent field reads as 0 or false.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildEscortOnlineDataRsp")]
    public class SCGuildEscortOnlineDataRsp : global::ProtoBuf.IExtensible
    {
        private int _is_reward;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_reward
        {
            get { return _is_reward; }
            set { _is_reward = value; }
        }
        private int _surplus_escort_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplus_escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_escort_times
        {
            get { return _surplus_escort_times; }
            set { _surplus_escort_times = value; }
        }
        private int _buy_escort_times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_escort_times
        {
            get { return _buy_escort_times; }
            set { _buy_escort_times = value; }
        }
        /// <summary>
        /// Tag 4 bool, written as the varint 1 for true. A missing value reads as false, the same
        /// as an explicit false.
        /// </summary>
        private bool _insurance;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"insurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool insurance
        {
            get { return _insurance; }
            set { _insurance = value; }
        }
        private int _surplus_grab_times;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"surplus_grab_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_grab_times
        {
            get { return _surplus_grab_times; }
            set { _surplus_grab_times = value; }
        }
        /// <summary>
        /// buy_times at tag 6 and buy_escort_times at tag 3 are distinct fields despite their
        /// similar names.
        /// </summary>
        private int _buy_times;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }
        private int _grab_times;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"grab_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grab_times
        {
            get { return _grab_times; }
            set { _grab_times = value; }
        }
        /// <summary>
        /// escort_times comes last here at tag 8, although it is tag 18 in SCGuildEscortDataRsp.
        /// </summary>
        private int _escort_times;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"escort_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int escort_times
        {
            get { return _escort_times; }
            set { _escort_times = value; }
        }
        /// <summary>
        /// Keeps any tag beyond 8 that a sender adds, so serializing this object again does not
        /// drop it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
