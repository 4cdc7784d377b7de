/*
 * Holds two optional ints, world_id and reward_times, as fields 1 and 2 of a protobuf-net message
 * named CSTWorldRoomCreate.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomCreate")]
    public class CSTWorldRoomCreate : global::ProtoBuf.IExtensible
    {
        private int _world_id;
        /// <summary>
        /// world_id 5 encodes as 08 05; 0 may be omitted and decodes as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"world_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private int _reward_times;
        /// <summary>
        /// reward_times uses key byte 10; a negative value would take ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_times
        {
            get { return _reward_times; }
            set { _reward_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
