/*
 * Holds an int rid, a bool isPlayer and the ints id and fight as fields 1 to 4 of a protobuf-net
 * message named CSSnatchSweepReq, keeping undeclared fields in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchSweepReq")]
    public class CSSnatchSweepReq : global::ProtoBuf.IExtensible
    {
        private int _rid;
        /// <summary>
        /// rid here is a 32-bit int, unlike the long rid in CSSnatchStartReq, so it cannot hold
        /// values above the int range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private bool _isPlayer;
        /// <summary>
        /// isPlayer is a 0 or 1 varint under key byte 10, and false may be omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isPlayer
        {
            get { return _isPlayer; }
            set { _isPlayer = value; }
        }
        private int _id;
        /// <summary>
        /// id uses tag 3; 0 may be absent and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _fight;
        /// <summary>
        /// fight uses tag 4, key byte 20; 200 encodes as C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
