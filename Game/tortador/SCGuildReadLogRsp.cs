/*
 * Wraps a repeated list of GuildLog entries under tag 2, no, under tag 1. That list is the only
 * declared field.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildReadLogRsp")]
    public class SCGuildReadLogRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so deserializing appends. An empty log list writes zero bytes.
        /// </summary>
        private readonly List<GuildLog> _logs = new List<GuildLog>();
        [global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildLog> logs
        {
            get { return _logs; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
