/*
 * Protobuf-net message with a repeated TWorldRoomMember list, a long leader id, two ints and a
 * long rid under tags 1 to 5. SCTWorldRoomList embeds this type as its nested myroom field, so
 * changing the tags here changes both messages. The list fills in place, and absent scalars stay
 * zero.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomJoin")]
    public class SCTWorldRoomJoin : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only: decoded members are appended to this list, one length-prefixed tag-1
        /// message each.
        /// </summary>
        private readonly List<TWorldRoomMember> _others = new List<TWorldRoomMember>();
        [global::ProtoBuf.ProtoMember(1, Name=@"others", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TWorldRoomMember> others
        {
            get { return _others; }
        }
        private long _leader;
        /// <summary>
        /// Long id kept separate from rid, which sits under tag 5; both decode to zero when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private int _wid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private int _reward_times;
        /// <summary>
        /// Int count; a negative value costs ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_times
        {
            get { return _reward_times; }
            set { _reward_times = value; }
        }
        private long _rid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
