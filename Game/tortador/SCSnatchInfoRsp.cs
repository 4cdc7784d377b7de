/*
 * Protobuf-net response holding a repeated SnatchRecord list, three integers and an optional
 * nested Power message, under tags 1 to 5. A tag absent from the input leaves its field at zero or
 * null, and unrecognized tags go to the extension store.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSnatchInfoRsp")]
    public class SCSnatchInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no setter, so the serializer adds decoded records to this existing list;
        /// reading into a reused instance appends to whatever is already there.
        /// </summary>
        private readonly List<SnatchRecord> _record = new List<SnatchRecord>();
        [global::ProtoBuf.ProtoMember(1, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SnatchRecord> record
        {
            get { return _record; }
        }
        private int _avoidTime;
        /// <summary>
        /// Two's-complement varint: a value like 300 takes two bytes, while any negative value
        /// takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avoidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avoidTime
        {
            get { return _avoidTime; }
            set { _avoidTime = value; }
        }
        private int _refreshTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
        private int _buy_times;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }
        private Power _power;
        /// <summary>
        /// Nested message written length-prefixed under tag 5; it stays null when absent.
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
