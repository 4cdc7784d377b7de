/*
 * Carries any number of AddExpValid entries in repeated field 1. This is the list form of the
 * single entry in SCGuildAddexpvalidPushRsp.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAddexpvalidRsp")]
    public class SCGuildAddexpvalidRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only and built at construction, so callers add to it rather than assign it. An
        /// empty list sends no field.
        /// </summary>
        private readonly List<AddExpValid> _valids = new List<AddExpValid>();
        [global::ProtoBuf.ProtoMember(1, Name=@"valids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AddExpValid> valids
        {
            get { return _valids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
