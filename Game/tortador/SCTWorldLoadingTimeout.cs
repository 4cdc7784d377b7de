/*
 * Protobuf-net message carrying a repeated list of long ids under tag 1, filled in place when
 * read.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldLoadingTimeout")]
    public class SCTWorldLoadingTimeout : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not packed: each long is its own tag-1 varint, so two ids produce two separate entries.
        /// </summary>
        private readonly List<long> _timeout_rids = new List<long>();
        [global::ProtoBuf.ProtoMember(1, Name=@"timeout_rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> timeout_rids
        {
            get { return _timeout_rids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
