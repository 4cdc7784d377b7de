/*
 * SCGuildListRsp message holding a repeated GuildListItem list at tag 1 and an optional int32
 * g_num at tag 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildListRsp")]
    public class SCGuildListRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null: the list is created once and filled in place. A message with no items gives
        /// an empty list, and decoding into a reused instance appends to the old entries.
        /// </summary>
        private readonly List<GuildListItem> _items = new List<GuildListItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildListItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// g_num reads as 0 when tag 2 is absent, the same as an explicit 0.
        /// </summary>
        private int _g_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"g_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int g_num
        {
            get { return _g_num; }
            set { _g_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
