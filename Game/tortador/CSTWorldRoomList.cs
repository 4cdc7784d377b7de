/*
 * Holds two optional ints, world_id and is_same_server, as fields 1 and 2 of a protobuf-net
 * message named CSTWorldRoomList.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomList")]
    public class CSTWorldRoomList : global::ProtoBuf.IExtensible
    {
        private int _world_id;
        /// <summary>
        /// world_id is a varint after key byte 08; 0 may be omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"world_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private int _is_same_server;
        /// <summary>
        /// is_same_server is typed int here as in CSTWorldRoomJoin, so values other than 0 and 1
        /// encode without error.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_same_server", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_same_server
        {
            get { return _is_same_server; }
            set { _is_same_server = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
