/*
 * Protobuf-net push message with an int wid, a name string and two long ids under tags 1 to 4.
 * Absent fields decode to zero or null, and unknown tags go to the extension store.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomInvitePush")]
    public class SCTWorldRoomInvitePush : global::ProtoBuf.IExtensible
    {
        private int _wid;
        /// <summary>
        /// Int, unlike the two long id fields below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private string _name;
        /// <summary>
        /// String, null when tag 2 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _trid;
        /// <summary>
        /// trid and rid are separate long fields under tags 3 and 4; swapping the tags would
        /// silently swap their values on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"trid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long trid
        {
            get { return _trid; }
            set { _trid = value; }
        }
        private long _rid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
