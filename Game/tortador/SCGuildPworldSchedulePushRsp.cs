/*
 * Carries a mapID, a 64-bit boss_hp64 and two schedule ints under tags 1 to 4. Any field left at 0
 * is omitted on write and reads back as 0. Because of this, a reader cannot tell a sent zero from
 * a missing field.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldSchedulePushRsp")]
    public class SCGuildPworldSchedulePushRsp : global::ProtoBuf.IExtensible
    {
        private int _mapID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        /// <summary>
        /// A long varint, so values above the int range, such as 5,000,000,000, still fit exactly.
        /// </summary>
        private long _boss_hp64;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_hp64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long boss_hp64
        {
            get { return _boss_hp64; }
            set { _boss_hp64 = value; }
        }
        /// <summary>
        /// Tag 3 here, whereas SCGuildPworldFinishRsp puts its field of the same name at tag 2.
        /// Each class keeps its own numbering.
        /// </summary>
        private int _curr_map_schedule;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr_map_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_map_schedule
        {
            get { return _curr_map_schedule; }
            set { _curr_map_schedule = value; }
        }
        private int _curr_city_schedule;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curr_city_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_city_schedule
        {
            get { return _curr_city_schedule; }
            set { _curr_city_schedule = value; }
        }
        /// <summary>
        /// Keeps tags this class does not know, so a newer sender's extra fields are not lost.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
