/*
 * Sends a list of long rids as repeated field 1 of a protobuf-net message named CSRoleIsOnline.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleIsOnline")]
    public class CSRoleIsOnline : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not packed, so each rid gets its own tag byte 08 plus a varint; the list exists from
        /// construction and cannot be reassigned, and with no entries the body is empty.
        /// </summary>
        private readonly List<long> _rids = new List<long>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> rids
        {
            get { return _rids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
