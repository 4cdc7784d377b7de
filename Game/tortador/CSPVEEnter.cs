/*
 * Describes an index plus three lists of Possition sub-messages, boss_pos, gurd_pos and
 * boss_freeze, as protobuf fields 1 to 4. Each list is a repeated embedded message, so every
 * element is written length-prefixed under its own tag and read back in the same order.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVEEnter")]
    public class CSPVEEnter : global::ProtoBuf.IExtensible
    {
        private int _index;
        /// <summary>
        /// index is a varint; sending 0 and not sending it decode identically.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// The three lists are readonly with no setter; callers fill them with Add, and an empty
        /// list produces no bytes, so a reader gets an empty list rather than null.
        /// </summary>
        private readonly List<Possition> _boss_pos = new List<Possition>();
        [global::ProtoBuf.ProtoMember(2, Name=@"boss_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Possition> boss_pos
        {
            get { return _boss_pos; }
        }
        private readonly List<Possition> _gurd_pos = new List<Possition>();
        [global::ProtoBuf.ProtoMember(3, Name=@"gurd_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Possition> gurd_pos
        {
            get { return _gurd_pos; }
        }
        private readonly List<Possition> _boss_freeze = new List<Possition>();
        [global::ProtoBuf.ProtoMember(4, Name=@"boss_freeze", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Possition> boss_freeze
        {
            get { return _boss_freeze; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
