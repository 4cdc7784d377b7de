/*
 * Carries join_time and start_time as int varint fields 1 and 2. A zero in either is not written
 * and reads back as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPvpEnterPUsh")]
    public class SCTeamPvpEnterPUsh : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 with varint wire type gets tag byte (1 &lt;&lt; 3) | 0 = 0x08. start_time in
        /// field 2 gets 0x10.
        /// </summary>
        private int _join_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"join_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int join_time
        {
            get { return _join_time; }
            set { _join_time = value; }
        }
        /// <summary>
        /// A 32-bit int, so the sender must keep the value within int range for it to round-trip.
        /// </summary>
        private int _start_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
