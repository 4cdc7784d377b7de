/*
 * Combines a long rid, the flags isPlayer and isRevenge, and an int id as fields 1 to 4 of a
 * protobuf-net message named CSSnatchStartReq, keeping undeclared fields in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchStartReq")]
    public class CSSnatchStartReq : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// rid is a 64-bit varint, so values past the int range still fit; 0 may be omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private bool _isPlayer;
        /// <summary>
        /// isPlayer true encodes as 10 01; false, the default, may be absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isPlayer
        {
            get { return _isPlayer; }
            set { _isPlayer = value; }
        }
        private bool _isRevenge;
        /// <summary>
        /// isRevenge uses tag 3, key byte 18, as a 0 or 1 varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isRevenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isRevenge
        {
            get { return _isRevenge; }
            set { _isRevenge = value; }
        }
        private int _id;
        /// <summary>
        /// id is tag 4, key byte 20; a negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
