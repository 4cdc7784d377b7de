/*
 * Carries a long rid and the ints wid and is_same_server as fields 1 to 3 of a protobuf-net
 * message named CSTWorldRoomJoin, keeping undeclared fields in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomJoin")]
    public class CSTWorldRoomJoin : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// rid is varint-encoded under key byte 08, and 0 may be left off.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _wid;
        /// <summary>
        /// wid is a 32-bit int under key byte 10, so wid 300 encodes as 10 AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private int _is_same_server;
        /// <summary>
        /// is_same_server is an int rather than a bool, so any int value fits; 0 may be absent and
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_same_server", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
