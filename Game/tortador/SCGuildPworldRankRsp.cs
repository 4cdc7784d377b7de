/*
 * Pairs an int cityID under tag 1 with a repeated list of GuildPworldRecord entries under tag 2.
 * Unknown fields go to the extension object.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldRankRsp")]
    public class SCGuildPworldRankRsp : global::ProtoBuf.IExtensible
    {
        private int _cityID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }
        /// <summary>
        /// Has no setter, so the reader appends each decoded record to this list. Reusing an
        /// instance therefore accumulates records from earlier reads. The order of the records
        /// follows the wire.
        /// </summary>
        private readonly List<GuildPworldRecord> _MapRecords = new List<GuildPworldRecord>();
        [global::ProtoBuf.ProtoMember(2, Name=@"MapRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildPworldRecord> MapRecords
        {
            get { return _MapRecords; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
