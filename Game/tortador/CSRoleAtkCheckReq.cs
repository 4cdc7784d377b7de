/*
 * Wraps a repeated list of atk_info messages in a protobuf-net contract named CSRoleAtkCheckReq,
 * written under field 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleAtkCheckReq")]
    public class CSRoleAtkCheckReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and built at construction, so atks is never null and callers add to
        /// it; reading a message fills this same instance, and an empty list writes nothing.
        /// </summary>
        private readonly List<atk_info> _atks = new List<atk_info>();
        [global::ProtoBuf.ProtoMember(1, Name=@"atks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<atk_info> atks
        {
            get { return _atks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
