/*
 * Bundles data as a protobuf-net contract: two counters, shura_buy_times and shura_used_times; two
 * repeated lists of PworldData and CSHideMonster entries; and an optional nested Power value. The
 * members use tags 1 to 5. The lists are filled in place during deserialization, and the integers
 * read 0 when they are not sent.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldDataRsp")]
    public class SCPworldDataRsp : global::ProtoBuf.IExtensible
    {
        private int _shura_buy_times;
        /// <summary>
        /// Varint with key byte 0x08; it reads as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shura_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shura_buy_times
        {
            get { return _shura_buy_times; }
            set { _shura_buy_times = value; }
        }
        private int _shura_used_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shura_used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shura_used_times
        {
            get { return _shura_used_times; }
            set { _shura_used_times = value; }
        }
        /// <summary>
        /// This list and hideMonster are both readonly and filled by the deserializer in wire
        /// order, so each stays empty, never null, when no entries arrive.
        /// </summary>
        private readonly List<PworldData> _pworld = new List<PworldData>();
        [global::ProtoBuf.ProtoMember(3, Name=@"pworld", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PworldData> pworld
        {
            get { return _pworld; }
        }
        private readonly List<CSHideMonster> _hideMonster = new List<CSHideMonster>();
        [global::ProtoBuf.ProtoMember(4, Name=@"hideMonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSHideMonster> hideMonster
        {
            get { return _hideMonster; }
        }
        private Power _power;
        /// <summary>
        /// Tag 5 with wire type 2 gives key byte 0x2A; power stays null when the field is absent,
        /// so callers check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Power power
        {
            get { return _power; }
            set { _power = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
