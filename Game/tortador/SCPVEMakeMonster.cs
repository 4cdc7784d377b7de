/*
 * Wraps a repeated list of PVEMonster entries under tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEMakeMonster")]
    public class SCPVEMakeMonster : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only and never null. Reading into an existing instance appends monsters after the
        /// ones already held.
        /// </summary>
        private readonly List<PVEMonster> _monsters = new List<PVEMonster>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PVEMonster> monsters
        {
            get { return _monsters; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
