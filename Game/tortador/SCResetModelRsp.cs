/*
 * Carries avatar state as a protobuf-net contract: avatar and model integers under tags 1 and 6,
 * two integer lists named own and unactive, and lists of avatarGetTime and avatarStarLevel
 * entries. The lists are created with the object and filled in place by the deserializer. The
 * integers read 0 when absent.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCResetModelRsp")]
    public class SCResetModelRsp : global::ProtoBuf.IExtensible
    {
        private int _avatar;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        /// <summary>
        /// Written without packing, with one key per element, so an own list holding 5 and 9 goes
        /// out as 0x10 0x05 0x10 0x09.
        /// </summary>
        private readonly List<int> _own = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"own", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> own
        {
            get { return _own; }
        }
        private readonly List<int> _unactive = new List<int>();
        /// <summary>
        /// Kept apart from own by its tag 3; nothing here requires the two lists to be disjoint or
        /// to avoid duplicates.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"unactive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> unactive
        {
            get { return _unactive; }
        }
        private readonly List<avatarGetTime> _time = new List<avatarGetTime>();
        /// <summary>
        /// Holds avatarGetTime entries as length-delimited items under key byte 0x22, added in wire
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<avatarGetTime> time
        {
            get { return _time; }
        }
        private readonly List<avatarStarLevel> _star_level = new List<avatarStarLevel>();
        [global::ProtoBuf.ProtoMember(5, Name=@"star_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<avatarStarLevel> star_level
        {
            get { return _star_level; }
        }
        private int _model;
        /// <summary>
        /// Declared after the lists, but protobuf readers accept fields in any order, so where tag
        /// 6 appears on the wire does not matter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int model
        {
            get { return _model; }
            set { _model = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
