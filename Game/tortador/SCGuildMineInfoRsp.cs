/*
 * SCGuildMineInfoRsp message pairing an optional int32 gid at tag 1 with an optional GuildMineInfo
 * at tag 2.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMineInfoRsp")]
    public class SCGuildMineInfoRsp : global::ProtoBuf.IExtensible
    {
        private int _gid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        /// <summary>
        /// Not created at construction, unlike the list fields, so it stays null when tag 2 is
        /// absent and must be checked before use; gid, by contrast, reads as 0 when missing.
        /// </summary>
        private GuildMineInfo _info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildMineInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
