/*
 * Sends a 64-bit rid with an int type and zid as varints. Zero values are omitted and read back as
 * 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaOpponentInfoReq")]
    public class CSArenaOpponentInfoReq : global::ProtoBuf.IExtensible
    {
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// A type of 0 is never written, so a receiver cannot tell whether type 0 was chosen or the
        /// field was left unset.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The zid is field 3 here, but in ActivityViewTeamMember it is field 25, so numbers are
        /// local to each message.
        /// </summary>
        private int _zid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zid
        {
            get { return _zid; }
            set { _zid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
