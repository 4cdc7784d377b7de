/*
 * Carries a repeated members list under tag 1 and six scalar fields under tags 2 to 7.
 * protobuf-net matches each property to the wire only by its tag number, so the Name strings can
 * change safely but renumbering breaks compatibility with the other side. Any scalar missing from
 * the wire keeps its default, 0 for ints and null for strings.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPreviewRsp")]
    public class SCGuildPreviewRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property has no setter, so protobuf-net reads by adding each decoded member to this
        /// existing list. Reading into an object that already holds members appends to them rather
        /// than replacing them. An empty list writes nothing, so an empty list and a missing one
        /// look the same to the reader.
        /// </summary>
        private readonly List<GuildPreviewMember> _members = new List<GuildPreviewMember>();
        [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildPreviewMember> members
        {
            get { return _members; }
        }
        /// <summary>
        /// Written as a varint, so 0 to 127 fit in one byte. A negative value such as -1 is
        /// sign-extended and takes ten bytes.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Null is never written, and a name missing from the wire reads back as null, so callers
        /// must check for it.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _member_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_num
        {
            get { return _member_num; }
            set { _member_num = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private string _notice;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        /// <summary>
        /// Stores fields whose tags this class does not declare, so they survive a read followed by
        /// a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
