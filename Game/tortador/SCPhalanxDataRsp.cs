/*
 * Holds phalanx state as a protobuf-net contract: a level, a list of phalanxSpace entries, and two
 * more integers, low_space and beast, under tags 1 to 4.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxDataRsp")]
    public class SCPhalanxDataRsp : global::ProtoBuf.IExtensible
    {
        private int _level;
        /// <summary>
        /// Varint field with key byte 0x08; it reads as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// The deserializer adds entries in wire order to this existing list instead of replacing
        /// it, so spaces is empty, not null, when no entries arrive.
        /// </summary>
        private readonly List<phalanxSpace> _spaces = new List<phalanxSpace>();
        [global::ProtoBuf.ProtoMember(2, Name=@"spaces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<phalanxSpace> spaces
        {
            get { return _spaces; }
        }
        private int _low_space;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int low_space
        {
            get { return _low_space; }
            set { _low_space = value; }
        }
        private int _beast;
        /// <summary>
        /// Reads as 0 when absent, so a reader cannot tell a sent 0 from a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beast
        {
            get { return _beast; }
            set { _beast = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
