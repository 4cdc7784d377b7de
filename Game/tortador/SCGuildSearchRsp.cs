/*
 * Returns a repeated list of GuildListItem entries under tag 1, the only declared field. Anything
 * else is kept as unknown.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildSearchRsp")]
    public class SCGuildSearchRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. The reader appends each decoded item, so reusing an instance keeps the
        /// earlier results.
        /// </summary>
        private readonly List<GuildListItem> _items = new List<GuildListItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildListItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
